// Helpers shared by the tests: a fresh install, the menu loaded, and finders for scene objects.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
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

    public static void Click(string name)
    {
        Player.SceneObjects.First(o => o.name == name && o.activeInHierarchy).GetComponent<Button>().onClick.Invoke();
        Player.RunFrames(1);
    }
}
