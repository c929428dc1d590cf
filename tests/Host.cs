// Helpers shared by the tests: a fresh install, the menu loaded, and finders for scene objects.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
    /// <summary>A fresh install with the Menu scene loaded and its first frame run.</summary>
    public static MenuManager Menu()
    {
        Debug.Output = null;
        Player.Reset();
        Player.LoadScene("Menu");
        Player.RunFrames(1);
        return Object.FindObjectOfType<MenuManager>();
    }

    public static GameObject Find(string name) => Player.SceneObjects.First(o => o.name == name);

    public static string Text(string name) => Find(name).GetComponent<Text>().text;

    /// <summary>The scene object at a path from its root, inactive ones too ("MainMenuCanvas/Middle/Lock").</summary>
    public static GameObject At(string path)
    {
        string[] parts = path.Split('/');
        Transform t = Player.SceneObjects.First(o => o.transform.parent == null && o.name == parts[0]).transform;
        foreach (string part in parts.Skip(1)) t = t.FindChild(part);
        return t.gameObject;
    }

    /// <summary>Loads the Menu scene again without a reset (the save kept) and runs its first frame.</summary>
    public static MenuManager Reload()
    {
        Player.LoadScene("Menu");
        Player.RunFrames(1);
        return Object.FindObjectOfType<MenuManager>();
    }

    public static void Click(string name)
    {
        Player.SceneObjects.First(o => o.name == name && o.activeInHierarchy).GetComponent<Button>().onClick.Invoke();
        Player.RunFrames(1);
    }
}
