// The start: does the Unity editor's part (the build settings and the scenes, with their fields set
// as the scene loader sets them) and the player's part (frames, buttons and clicks, read as lines).
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Difficulty index n puts the first 3 + n names on the table, so index 1 gives Apple to Egg
    /// and index 4 uses all seven; a larger index would run past the end of this array.
    /// </summary>
    static readonly string[] foodNames = { "Apple", "Bread", "Cheese", "Egg", "Fish", "Grapes", "Milk" };
    static GameObject levelSelection;
    /// <summary>
    /// Stays null while the level-selection scene is loaded, and Press relies on that to treat a
    /// line as a button press rather than a food name.
    /// </summary>
    static GameObject[] foods;
    /// <summary>
    /// The GM of the loaded difficulty scene.
    /// </summary>
    public static GM gm;

    public static void Main()
    {
        // Must be assigned before LoadScene, which calls it to build scene 0, the level selection.
        SceneManager.buildScene = BuildScene;
        SceneManager.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Press(line);
        }
    }

    public static void Press(string line)
    {
        // In level selection only "1" to "4" act: each sends OpenDifficultyN to the LevelSelection
        // component and runs one frame. Any other line is ignored.
        if (foods == null)
        {
            if (line == "1" || line == "2" || line == "3" || line == "4")
            {
                levelSelection.SendMessage("OpenDifficulty" + line);
                SceneManager.RunFrame(0.1f);
            }
            return;
        }
        // The match ignores case, so "apple" clicks the Apple on the table.
        GameObject food = Array.Find(foods, f => string.Equals(f.name, line, StringComparison.OrdinalIgnoreCase));
        if (food != null)
        {
            food.SendMessage("OnMouseDown");
            SceneManager.RunFrame(0.1f);
            return;
        }
        // Ten frames of 0.1 s each let one second of game time pass.
        for (int i = 0; i < 10; i++)
        {
            SceneManager.RunFrame(0.1f);
        }
    }

    static void BuildScene(int index)
    {
        // Cleared first so that a rebuild of scene 0 puts Press back into button mode.
        foods = null;
        if (index == 0)
        {
            levelSelection = new GameObject("LevelSelection");
            levelSelection.AddComponent<LevelSelection>();
            Console.WriteLine("Level selection: type 1 to 4 to choose a difficulty.");
            return;
        }
        // Index 2 gives 5 foods. Each name gets two objects: one goes into Request's foodList and
        // GM's theFoodScript, and the table copy at x = i carries the FoodClicked component.
        int count = 3 + index;
        foods = new GameObject[count];
        GameObject[] prefabs = new GameObject[count];
        FoodClicked[] clickables = new FoodClicked[count];
        for (int i = 0; i < count; i++)
        {
            prefabs[i] = new GameObject(foodNames[i]);
            foods[i] = new GameObject(foodNames[i]);
            foods[i].transform.position = new Vector3(i, 0, 0);
            clickables[i] = foods[i].AddComponent<FoodClicked>();
        }
        // Three slots at x = 0, 1, 2, with the request row at y = 2 and the pick row at y = -2.
        GameObject[] requestPos = new GameObject[3];
        GameObject[] pickPos = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            requestPos[i] = new GameObject("RequestPos");
            requestPos[i].transform.position = new Vector3(i, 2, 0);
            pickPos[i] = new GameObject("PickPos");
            pickPos[i].transform.position = new Vector3(i, -2, 0);
        }
        Request request = new GameObject("Request").AddComponent<Request>();
        Set(request, "foodList", prefabs);
        Set(request, "requestPos", requestPos);
        Set(request, "foodCount", 3);
        gm = new GameObject("GM").AddComponent<GM>();
        Set(gm, "theRequest", request);
        Set(gm, "theFoodObject", clickables);
        Set(gm, "theFoodScript", prefabs);
        Set(gm, "playerPickPos", pickPos);
        Set(gm, "tickCrossSprites", new[] { new GameObject("Tick"), new GameObject("Cross") });
        // Index 1 gives rememberTime 5 and coinForThisStage 10, while index 4 gives 2 and 40.
        Set(gm, "rememberTime", 6f - index);
        Set(gm, "gameStage", 3);
        Set(gm, "coinForThisStage", 10 * index);
        // RightAnswer comes first and WrongAnswer second.
        Set(gm, "theSFX", new[] { new GameObject("RightAnswer").AddComponent<AudioSource>(), new GameObject("WrongAnswer").AddComponent<AudioSource>() });
        Console.WriteLine("Difficulty " + index + ": " + string.Join(", ", foodNames, 0, count) + " are on the table at y = 0. "
            + "The request shows at y = 2, your picks at y = -2. Type a food's name to click it; any other line lets a second pass.");
    }

    static void Set(object target, string field, object value)
    {
        // Finds only non-public instance fields of the target's runtime type. A misspelled or
        // public field makes GetField return null, and SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
