using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Rules
{
    public Rules()
    {
        Host.objects.Clear();
        PlayerPrefs.DeleteAll();
        Input.ResetInputAxes();
    }

    static GameObject Button()
    {
        var button = new GameObject("FloorButton");
        button.AddComponent<Renderer>().materials = new[] { new Material(Shader.Find("Diffuse")) };
        button.AddComponent<FloorButton>();
        return button;
    }

    [Fact]
    public void GlassTypesAgainstTheButtons()
    {
        var glass = Button();
        var collider = glass.AddComponent<BoxCollider>();
        var script = glass.AddComponent<Glass>();
        script.floorButton = Button();
        script.floorButton2 = Button();
        foreach (var (type, one, two, solid) in new[] { (0, true, false, true), (0, true, true, false), (1, true, false, false),
                                                       (1, false, false, true), (3, true, true, true), (3, false, true, false) })
        {
            script.type = type;
            script.floorButton.SendMessage(one ? "OnCollisionStay" : "OnCollisionExit", new Collision());
            script.floorButton2.SendMessage(two ? "OnTriggerStay" : "OnTriggerExit", null);
            Host.Frame();
            Assert.Equal(solid, collider.enabled);
            Assert.Equal(solid ? 0.5f : 0, glass.renderer.material.color.a);
        }
    }
}
