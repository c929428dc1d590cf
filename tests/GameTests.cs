using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

public class GameTests
{
    readonly ITestOutputHelper o;
    public GameTests(ITestOutputHelper o) { this.o = o; }

    static GameManager Game(int control = 1, int camera = 1)
    {
        MenuManager menu = Host.Menu();
        PlayerPrefs.SetInt("Control", control);
        PlayerPrefs.SetInt("Camera", camera);
        menu.SelectLevel(1);
        Player.RunSeconds(1);
        return UnityEngine.Object.FindObjectOfType<GameManager>();
    }

    [Fact]
    public void Probe()
    {
        GameManager gm = Game();
        o.WriteLine(Player.SceneName + " " + string.Join(" ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
        o.WriteLine("t=" + Time.time);
        var data = gm.car.GetComponent<VPVehicleBase>().data;
        gm.GasDown();
        for (int i = 0; i < 20; i++) { Player.RunSeconds(0.2f); o.WriteLine($"{Time.time:F2} z={gm.car.transform.position.z:F2} v={data.Get(1,0)} thr={data.Get(0,1)} br={data.Get(0,2)} oil={PlayerPrefs.GetInt("Oil")} dang={gm.DangerIcon.enabled} pct={Host.At("InfoCanvas/Percent").GetComponent<Text>().text}"); }
        gm.GasUp(); gm.BrakeDown();
        for (int i = 0; i < 40; i++) { Player.RunSeconds(0.2f); o.WriteLine($"{Time.time:F2} z={gm.car.transform.position.z:F2} v={data.Get(1,0)} pct={Host.At("InfoCanvas/Percent").GetComponent<Text>().text} a3={Host.At("InfoCanvas").GetComponent<CanvasGroup>().alpha} a2={Host.At("Info2D").GetComponent<CanvasGroup>().alpha} win={Host.At("Canvas/WinMenu").activeInHierarchy} star={Host.At("Canvas/WinMenu/Left/Star").GetComponent<Image>().sprite?.name} right={Host.At("Canvas/WinMenu/Right").activeInHierarchy}"); }
    }
}
