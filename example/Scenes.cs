// The example's two scenes, built in code as the Inspector would wire them. Engine scenes are not
// written here, and all art is blank placeholders named after their chairs. The tests use them too.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The length of one frame: 60 frames a second.</summary>
    public const float Frame = 1 / 60f;
    const int Count = 55;

    /// <summary>The player, with its find sound and ChairHuntGame; 55 chairs, their pictures and info panels.</summary>
    public static ChairHuntGame Hunt()
    {
        Open("Hunt");
        var player = new GameObject("player");
        player.AddComponent<AudioSource>().clip = new AudioClip { name = "found" };
        var hunt = player.AddComponent<ChairHuntGame>();
        hunt.Chairs = new GameObject[Count];
        hunt.Chair_Images = new Sprite[Count];
        hunt.Chair_Info = new GameObject[Count];
        for (int i = 0; i < Count; i++)
        {
            hunt.Chairs[i] = new GameObject("chair " + (i + 1));
            hunt.Chairs[i].AddComponent<Collider>();
            new GameObject("part").transform.SetParent(hunt.Chairs[i].transform);
            hunt.Chair_Images[i] = new Sprite { name = hunt.Chairs[i].name };
            hunt.Chair_Info[i] = Panel(hunt.Chairs[i].name);
        }
        hunt.text = Label("caption");
        hunt.Score = Label("score");
        hunt.Timer = Label("timer");
        hunt.Gameover = Label("game over");
        hunt.FinalScore = Label("final score");
        hunt.Chair_Sprite = new GameObject("picture").AddComponent<Image>();
        hunt.GameOverPanel = Panel("game-over panel");
        hunt.TimeL = Panel("low time warning");
        hunt.GameOver = new AudioClip { name = "GameOver" };
        return hunt;
    }

    /// <summary>ChairsView with 55 chair models and their info panels.</summary>
    public static ChairsView Gallery()
    {
        Open("Gallery");
        var view = new GameObject("viewer").AddComponent<ChairsView>();
        view.Chairs = new GameObject[Count];
        view.Chair_Info = new GameObject[Count];
        for (int i = 0; i < Count; i++)
        {
            // A model is a prefab: an asset to copy, not an object of the scene.
            view.Chairs[i] = new GameObject("chair " + (i + 1));
            Engine.Objects.Remove(view.Chairs[i]);
            view.Chair_Info[i] = Panel(view.Chairs[i].name);
        }
        return view;
    }

    public static void Walk(ChairHuntGame hunt, GameObject chair) =>
        Engine.Walk(hunt.gameObject, chair.GetComponent<Collider>());

    /// <summary>The seconds pass in frames of the usual length.</summary>
    public static void Wait(float seconds)
    {
        for (; seconds > 0; seconds -= Frame)
        {
            Engine.Frame(System.Math.Min(Frame, seconds));
        }
    }

    /// <summary>A new scene starts with time running.</summary>
    static void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        Time.timeScale = 1;
    }

    static GameObject Panel(string name)
    {
        var panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    static Text Label(string name) => new GameObject(name).AddComponent<Text>();
}
