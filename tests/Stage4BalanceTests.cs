/*
 * Checks the plug-in's edits to the content and stages that Game sets up. The content is loaded
 * and the plug-in woken once for the whole class, and each test then reads back the same shared
 * objects.
 */
using System.Linq;
using Prototype;
using RoR2;
using RoR2.Skills;
using UnityEngine;
using Xunit;

public class Stage4BalanceTests
{
    // Awake patches with Harmony, so the plug-in wakes once.
    static Stage4BalanceTests()
    {
        Game.LoadContent();
        new GameObject().AddComponent<Stage4Balance>();
    }

    [Fact]
    public void RootJungleChampionsGainGravekeeper()
    {
        DirectorCardCategorySelection dccs = Game.Load<DirectorCardCategorySelection>("rootjungle/dccsRootJungleMonsters");
        DirectorCard card = Assert.Single(dccs.categories[0].cards);
        // Same passes only because a key always loads the one object that the plug-in used.
        Assert.Same(Game.Load<CharacterSpawnCard>("Gravekeeper/cscGravekeeper"), card.spawnCard);
        Assert.Equal(1, card.selectionWeight);
        Assert.Empty(dccs.categories[1].cards);
        Assert.Empty(Game.Load<DirectorCardCategorySelection>("rootjungle/dccsRootJungleMonstersDLC1").categories[0].cards);
    }

    [Fact]
    public void ShipGraveyardWeightsDrop()
    {
        DirectorCardCategorySelection dccs = Game.Load<DirectorCardCategorySelection>("shipgraveyard/dccsShipgraveyardInteractables");
        // Drones, Shrines and Misc drop from the starting 3 to 2, 1.5 and 1.5, while Chests keeps
        // 3.
        Assert.Equal(new[] { 2f, 1.5f, 1.5f, 3f }, dccs.categories.Select(category => category.selectionWeight));
    }

    [Fact]
    public void KarujiSkillCooldownStartsOnSkillEnd()
    {
        Assert.True(Game.Load<SkillDef>("RoboBallBoss/SuperFireDelayKnockup").beginSkillCooldownOnSkillEnd);
    }

    [Fact]
    public void BonusCreditsHalveOnlyOnDampCaves()
    {
        // The points are halved and rounded down, so 5 gives 2 and 1 gives 0. Another scene, a
        // stage with no SceneInfo, or a null array is left as it was.
        Assert.Equal(new[] { 2, 0 }, Game.LoadStage("dampcavesimple", 5, 1));
        Assert.Equal(new[] { 5, 1 }, Game.LoadStage("golemplains", 5, 1));
        Assert.Equal(new[] { 5, 1 }, Game.LoadStage(null, 5, 1));
        Assert.Null(Game.LoadStage("dampcavesimple", null));
    }
}
