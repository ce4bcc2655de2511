// Stands in for TextMesh Pro's TMP_Text, TextMeshProUGUI, TextMeshPro and TMP_FontAsset (TMPro): text components that
// keep their text, font and size (nothing is drawn), and a font asset that knows which characters it holds.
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
        // The characters the font has glyphs for, as ranges of hex code points ("0020-007E 00A0-00FF", given by a
        // prefab's view); a blank asset has none.
        [SerializeField]
        private string m_CharacterRanges = string.Empty;

        public bool HasCharacter(char character)
        {
            foreach (var range in m_CharacterRanges.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                var ends = range.Split('-');
                int first = System.Convert.ToInt32(ends[0], 16), last = System.Convert.ToInt32(ends[ends.Length - 1], 16);
                if (character >= first && character <= last) return true;
            }
            return false;
        }
    }
}
