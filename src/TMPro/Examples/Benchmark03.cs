/*
 * Spawns NumberOfNPC yellow "@" labels at font size 96. A SpawnType of 0 creates TextMeshPro
 * objects, and any other value creates legacy TextMesh objects that use TheFont.
 */
using UnityEngine;


namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {

        public int SpawnType = 0;
        public int NumberOfNPC = 12;

        public Font TheFont;

        void Awake() { }


        // Use this for initialization
        void Start()
        {

            // Spawn TMP or TextMesh Objects
            for (int i = 0; i < NumberOfNPC; i++)
            {
                // Create new TextMeshPro Text Object.
                if (SpawnType == 0)
                {
                    // Every instance is placed at (0,0,0), so they all render stacked on top of
                    // each other.
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMeshPro textMeshPro = go.AddComponent<TextMeshPro>();

                    textMeshPro.alignment = TextAlignmentOptions.Center;

                    textMeshPro.fontSize = 96;

                    textMeshPro.text = "@";
                    textMeshPro.color = new Color32(255, 255, 0, 255);

                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMesh textMesh = go.AddComponent<TextMesh>();

                    // Legacy TextMesh needs the font's material on its renderer as well as the
                    // font itself. TheFont must be assigned whenever SpawnType is not 0.
                    textMesh.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    textMesh.font = TheFont;

                    textMesh.anchor = TextAnchor.MiddleCenter;
                    textMesh.fontSize = 96;

                    textMesh.color = new Color32(255, 255, 0, 255);
                    textMesh.text = "@";
                }
            }
        }
    }
}
