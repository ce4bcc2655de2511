// Stands in for TextMesh Pro's TMP_Text, TextMeshProUGUI, TextMeshPro and TMP_FontAsset (TMPro): text components that
// keep their text, font and size (nothing is drawn), and a font asset that knows which characters it holds.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField]
        protected string m_text = string.Empty;

        [SerializeField]
        protected TMP_FontAsset m_fontAsset;

        [SerializeField]
        protected float m_fontSize = 36f;

        public virtual string text
        {
            get { return m_text; }
            set { m_text = value ?? string.Empty; }
        }

        public TMP_FontAsset font
        {
            get { return m_fontAsset; }
            set { m_fontAsset = value; }
        }

        public float fontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }

        public void SetText(string text)
        {
            this.text = text;
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }

    public class TMP_FontAsset : ScriptableObject
    {
        // The characters the font has glyphs for; a blank asset has none.
        private readonly HashSet<int> m_characterDictionary = new HashSet<int>();

        public bool HasCharacter(char character)
        {
            return m_characterDictionary.Contains(character);
        }
    }
}
