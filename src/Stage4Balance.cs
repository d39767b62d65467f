/*
 * Rebalances a game stage group by editing loaded game assets once, when the plugin's Awake runs,
 * and by patching one game method. Awake loads spawn-card selections for two stages and a skill
 * definition, then edits them in place: it adds a Gravekeeper champion card, scales down several
 * interactable category weights and changes when a skill's cooldown starts. It then installs a
 * Harmony prefix that halves bonus interactable credit on one scene each time a stage's info
 * component wakes.
 */
using BepInEx;
using HarmonyLib;
using RoR2;
using RoR2.Skills;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Prototype
{
    [BepInPlugin(identifier, nameof(Stage4Balance), version)]
    public class Stage4Balance : BaseUnityPlugin
    {
        /// <summary>
        /// Used as the plugin's unique identifier in the BepInPlugin attribute above.
        /// </summary>
        public const string identifier = "prototype.stage4.balance";
        public const string version = "0.1.1";

        private void Awake()
        {
            // WaitForCompletion blocks until each asset is loaded, so every edit below is applied
            // before Awake returns.
            DirectorCardCategorySelection[] rootjungleChampionsDccses = new[]
            {
                Addressables.LoadAssetAsync<DirectorCardCategorySelection>("RoR2/Base/rootjungle/dccsRootJungleMonsters.asset").WaitForCompletion(),
                Addressables.LoadAssetAsync<DirectorCardCategorySelection>("RoR2/Base/rootjungle/dccsRootJungleMonstersDLC1.asset").WaitForCompletion(),
            };
            CharacterSpawnCard gravekeeperCsc = Addressables.LoadAssetAsync<CharacterSpawnCard>("RoR2/Base/Gravekeeper/cscGravekeeper.asset").WaitForCompletion();

            foreach (DirectorCardCategorySelection dccs in rootjungleChampionsDccses)
            {
                for (int i = 0; i < dccs.categories.Length; i++)
                {
                    // Taking the element by ref makes the assignments below write into the array
                    // slot itself.
                    ref DirectorCardCategorySelection.Category category = ref dccs.categories[i];
                    if (category.name == "Champions")
                    {
                        // AddToArray returns a new, longer array rather than growing the old one,
                        // so the result must be assigned back.
                        category.cards = category.cards.AddToArray(new DirectorCard
                        {
                            spawnCard = gravekeeperCsc,
                            selectionWeight = 1
                        });
                    }
                }
            }

            DirectorCardCategorySelection[] shipgraveyardDccses = new[]
            {
                Addressables.LoadAssetAsync<DirectorCardCategorySelection>("RoR2/Base/shipgraveyard/dccsShipgraveyardInteractables.asset").WaitForCompletion(),
                Addressables.LoadAssetAsync<DirectorCardCategorySelection>("RoR2/Base/shipgraveyard/dccsShipgraveyardInteractablesDLC1.asset").WaitForCompletion(),
            };

            foreach (DirectorCardCategorySelection dccs in shipgraveyardDccses)
            {
                for (int i = 0; i < dccs.categories.Length; i++)
                {
                    ref DirectorCardCategorySelection.Category category = ref dccs.categories[i];
                    // Dividing scales each weight down relative to the other categories; for
                    // example, a Drones weight of 3 becomes 2.
                    if (category.name == "Drones")
                        category.selectionWeight /= 1.5f;
                    if (category.name == "Shrines")
                        category.selectionWeight /= 2f;
                    if (category.name == "Misc")
                        category.selectionWeight /= 2f;
                }
            }
            SkillDef karujiSuperfireSkill = Addressables.LoadAssetAsync<SkillDef>("RoR2/Base/RoboBallBoss/SuperFireDelayKnockup.asset").WaitForCompletion();
            // With this set, the cooldown begins when the skill ends rather than when it starts.
            karujiSuperfireSkill.beginSkillCooldownOnSkillEnd = true;

            // Applies the patch attributes declared on this class, including the prefix below.
            Harmony.CreateAndPatchAll(GetType());
        }

        /// <summary>
        /// As a prefix, this runs before the original Awake, so the reduced points are already in
        /// place when Awake runs.
        /// </summary>
        [HarmonyPatch(typeof(ClassicStageInfo), "Awake")]
        [HarmonyPrefix]
        private static void AdjustBonusCredit(ClassicStageInfo __instance)
        {
            // If there is no SceneInfo, sceneDef is null, the scene-name test below is false and
            // nothing is changed.
            SceneDef sceneDef = __instance.GetComponent<SceneInfo>()?.sceneDef;
            ClassicStageInfo.BonusInteractibleCreditObject[] bonusInteractibleCreditObjects = __instance.bonusInteractibleCreditObjects;
            if (bonusInteractibleCreditObjects != null)
            {
                if (sceneDef?.baseSceneName == "dampcavesimple")
                {
                    for (int i = 0; i < bonusInteractibleCreditObjects.Length; i++)
                    {
                        bonusInteractibleCreditObjects[i].points /= 2;
                    }
                }
            }
        }
    }
}
