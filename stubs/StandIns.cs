// Stand-ins for the Unity engine, Addressables, the BepInEx loader, the game, and HarmonyX's CreateAndPatchAll.
using System;
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
using UnityEngine;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public GameObject gameObject;

        public T GetComponent<T>()
        {
            return gameObject.components.OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject
    {
        internal readonly List<MonoBehaviour> components = new();
        private int woken;
        private bool active = true;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            SetActive(active);
            return component;
        }

        public void SetActive(bool value)
        {
            active = value;
            // A component wakes once, as soon as its object is active.
            while (active && woken < components.Count)
            {
                MonoBehaviour component = components[woken++];
                AccessTools.Method(component.GetType(), "Awake")?.Invoke(component, null);
            }
        }
    }
}

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        // A key loads once; later loads hand back that object.
        private static readonly Dictionary<object, object> loaded = new();

        /// <summary>
        /// Any key gives a new T here, unlike Unity's Addressables, which fails for a key it does
        /// not know.
        /// </summary>
        public static AsyncOperationHandle<T> LoadAssetAsync<T>(object key) where T : new()
        {
            if (!loaded.TryGetValue(key, out object asset))
                loaded[key] = asset = new T();
            return new AsyncOperationHandle<T>((T)asset);
        }
    }

    public readonly struct AsyncOperationHandle<T>(T result)
    {
        public T WaitForCompletion()
        {
            return result;
        }
    }
}

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// This stub ignores all three arguments, unlike BepInEx, which keeps them as the plug-in's
        /// GUID, Name and Version.
        /// </summary>
        public BepInPlugin(string guid, string name, string version)
        {
        }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
    }
}

namespace RoR2
{
    public class DirectorCardCategorySelection
    {
        public Category[] categories;

        public struct Category
        {
            public string name;
            public DirectorCard[] cards;
            public float selectionWeight;
        }
    }

    public class DirectorCard
    {
        public CharacterSpawnCard spawnCard;
        public int selectionWeight;
    }

    public class CharacterSpawnCard
    {
    }

    public class SceneDef
    {
        public string baseSceneName;
    }

    public class SceneInfo : MonoBehaviour
    {
        public SceneDef sceneDef;
    }

    public class ClassicStageInfo : MonoBehaviour
    {
        public BonusInteractibleCreditObject[] bonusInteractibleCreditObjects;

        public struct BonusInteractibleCreditObject
        {
            public int points;
        }

        private void Awake()
        {
        }
    }
}

namespace RoR2.Skills
{
    public class SkillDef
    {
        public bool beginSkillCooldownOnSkillEnd;
    }
}

namespace HarmonyLib
{
    public static class HarmonyX
    {
        extension(Harmony)
        {
            public static Harmony CreateAndPatchAll(Type type, string harmonyInstanceId = null)
            {
                // Lib.Harmony refuses a null id.
                Harmony harmony = new Harmony(harmonyInstanceId ?? type.FullName);
                harmony.CreateClassProcessor(type).Patch();
                return harmony;
            }
        }
    }
}
