#!/usr/bin/env dotnet
#:project ../src/Stage4Balance.csproj
#:property PublishAot=false
#:property Nullable=disable
#:include Game.cs
// Plays the host: the game's content, the loader, and two stages.
using Prototype;
using RoR2;
using RoR2.Skills;
using UnityEngine;

// The content has to be loaded first, because the plug-in wakes as soon as it is added below and
// edits the selections that already exist under these keys.
Game.LoadContent();
// The object is active, so adding the plug-in runs its Awake at once.
new GameObject().AddComponent<Stage4Balance>();

foreach (string key in new[] { "rootjungle/dccsRootJungleMonsters", "shipgraveyard/dccsShipgraveyardInteractables" })
{
    foreach (DirectorCardCategorySelection.Category category in Game.Load<DirectorCardCategorySelection>(key).categories)
        Console.WriteLine($"{category.name}: weight {category.selectionWeight}, {category.cards.Length} cards");
}
Console.WriteLine($"SuperFireDelayKnockup: {Game.Load<SkillDef>("RoboBallBoss/SuperFireDelayKnockup").beginSkillCooldownOnSkillEnd}");
// Each scene gets bonus credits of 5 and 1; per the tests, dampcavesimple prints 2, 0 and
// golemplains prints 5, 1.
foreach (string sceneName in new[] { "dampcavesimple", "golemplains" })
    Console.WriteLine($"{sceneName}: {string.Join(", ", Game.LoadStage(sceneName, 5, 1))}");
