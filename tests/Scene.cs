using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds a fresh scene in code, as the lesson's scene would hold it.</summary>
public abstract class Scene
{
    protected Scene()
    {
        Host.Clear();
        SqlV2.NV = -1;
        SqlV2.vulnerable_trigger = 1;
        SqlV3.NV = -1;
    }

    /// <summary>
    /// Adds T on a new object and fills its unassigned public GameObject and Component fields with
    /// new objects named after the field. A GameObject starts hidden, as a scene's panels do, with
    /// a child "Text" holding a Text, as a Unity button has. Other behaviours are left to the test.
    /// </summary>
    protected static T Make<T>() where T : MonoBehaviour, new()
    {
        var behaviour = new GameObject(typeof(T).Name).AddComponent<T>();
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(behaviour) == null))
        {
            if (field.FieldType == typeof(GameObject))
            {
                var panel = new GameObject(field.Name);
                panel.SetActive(false);
                Child(panel, "Text").AddComponent<Text>();
                field.SetValue(behaviour, panel);
            }
            else if (field.FieldType.IsSubclassOf(typeof(Component)) && !field.FieldType.IsSubclassOf(typeof(MonoBehaviour)))
                field.SetValue(behaviour, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(new GameObject(field.Name), null));
        }
        return behaviour;
    }

    protected static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    protected static string Label(GameObject button) => button.transform.Find("Text").GetComponent<Text>().text;

    protected static void Choose(Dropdown dropdown, int value, params string[] options)
    {
        dropdown.options = options.Select(o => new Dropdown.OptionData(o)).ToList();
        dropdown.value = value;
    }
}
