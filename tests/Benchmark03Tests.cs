/*
 * Checks that Benchmark03 spawns one "@" label for each NumberOfNPC. Labels are TextMeshPro by
 * default, and TextMesh with the given font and that font's material when SpawnType is 1.
 */
using System.Linq;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using Xunit;

public class Benchmark03Tests : Motor
{
    [Fact]
    public void CreaSusArrobasConTextMeshProOConTextMeshYSuFuente()
    {
        new GameObject("ConTMP").AddComponent<Benchmark03>().NumberOfNPC = 4;
        Benchmark03 clasico = new GameObject("ConTextMesh").AddComponent<Benchmark03>();
        clasico.SpawnType = 1;
        clasico.NumberOfNPC = 2;
        // The font carries a Material because each TextMesh renderer is expected to share that
        // very instance.
        clasico.TheFont = new Font { name = "Arial", material = new Material() };
        Engine.Step();

        // Labels are gathered from the whole scene, so the counts of 4 and 2 also require the two
        // spawner objects to carry no text component themselves.
        TextMeshPro[] tmp = Engine.SceneObjects.Select(g => g.GetComponent<TextMeshPro>()).Where(t => t != null).ToArray();
        Assert.Equal(4, tmp.Length);
        Assert.All(tmp, t => Assert.Equal("@", t.text));
        TextMesh[] clasicos = Engine.SceneObjects.Select(g => g.GetComponent<TextMesh>()).Where(t => t != null).ToArray();
        Assert.Equal(2, clasicos.Length);
        Assert.All(clasicos, t =>
        {
            Assert.Equal("@", t.text);
            Assert.Same(clasico.TheFont, t.font);
            Assert.Same(clasico.TheFont.material, t.GetComponent<Renderer>().sharedMaterial);
        });
    }
}
