using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;

/// <summary>
/// Simple extension of IntSpinner that supports string values.
/// </summary>
[AddComponentMenu("UI/DaldeTia/Text Spinner")]
[DisallowMultipleComponent]
public class TextSpinner : IntSpinner
{
    private List<string> stringValues = new List<string>();

    /// <summary>
    /// Resets the spinner's range to index the given strings, 0 to Count - 1 with step 1; an empty
    /// array leaves maxValue at -1.
    /// </summary>
    public void SetStringValues(string[] newValues)
    {
        stringValues.Clear();
        stringValues.AddRange(newValues);
        maxValue = stringValues.Count - 1;
        minValue = 0;
        increment = 1;
        DisplayValue();
    }

    protected override void DisplayValue()
    {
        // Values outside the list show an empty label instead of indexing past it.
        if (value >= 0 && value < stringValues.Count) {
            valueDisplay.text = stringValues[value];
        } else {
            valueDisplay.text = string.Empty;
        }
    }

    public string stringValue {
        get {
            // Indexes without a range check, so value must lie within the current list.
            return stringValues[this.value];
        }
    }
}
