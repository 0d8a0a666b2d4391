// Stand-in for TextMesh Pro (TMPro), not its code: texts that keep what the scripts set, and a
// textInfo that counts the characters left once rich-text tags are removed.
using System.Text.RegularExpressions;
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions { Center }

    public class TMP_FontAsset : Object { }

    public class TMP_TextInfo
    {
        public int characterCount;
    }

    public class TMP_Text : Behaviour
    {
        public string text = string.Empty;
        public TMP_FontAsset font;
        public float fontSize = 36f;
        public Color color = Color.white;
        public TextAlignmentOptions alignment;
        public bool enableWordWrapping;
        public int maxVisibleCharacters = 99999;
        readonly TMP_TextInfo informacion = new TMP_TextInfo();

        public TMP_TextInfo textInfo { get { return informacion; } }

        public void ForceMeshUpdate()
        {
            informacion.characterCount = Regex.Replace(text ?? string.Empty, "<[^<>]*>", string.Empty).Length;
        }
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMeshPro : TMP_Text { }

    public class TextMeshProUGUI : TMP_Text { }
}
