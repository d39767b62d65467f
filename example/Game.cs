// The host's part for the example and tests: the game's content, and its stages.
using System.Linq;
using RoR2;
using UnityEngine;
using UnityEngine.AddressableAssets;

public static class Game
{
    public static T Load<T>(string key) where T : new()
    {
        return Addressables.LoadAssetAsync<T>($"RoR2/Base/{key}.asset").WaitForCompletion();
    }

    // The selections that the plug-in edits; the DLC ones have no Champions or Drones.
    public static void LoadContent()
    {
        Give("rootjungle/dccsRootJungleMonsters", "Champions", "Minibosses");
        Give("rootjungle/dccsRootJungleMonstersDLC1", "Minibosses");
        Give("shipgraveyard/dccsShipgraveyardInteractables", "Drones", "Shrines", "Misc", "Chests");
        Give("shipgraveyard/dccsShipgraveyardInteractablesDLC1");
    }

    private static void Give(string key, params string[] names)
    {
        Load<DirectorCardCategorySelection>(key).categories = names.Select(name => new DirectorCardCategorySelection.Category { name = name, selectionWeight = 3f, cards = [] }).ToArray();
    }

    // The fields are set before the stage is active and wakes.
    public static int[] LoadStage(string sceneName, params int[] points)
    {
        GameObject stage = new GameObject();
        stage.SetActive(false);
        if (sceneName != null)
            stage.AddComponent<SceneInfo>().sceneDef = new SceneDef { baseSceneName = sceneName };
        ClassicStageInfo stageInfo = stage.AddComponent<ClassicStageInfo>();
        stageInfo.bonusInteractibleCreditObjects = points?.Select(point => new ClassicStageInfo.BonusInteractibleCreditObject { points = point }).ToArray();
        stage.SetActive(true);
        return stageInfo.bonusInteractibleCreditObjects?.Select(credit => credit.points).ToArray();
    }
}
