/*
 * Serializable records that can be edited in the Unity Inspector. An Item pairs a GameObject with
 * a stack count and an ItemMeta holding stack limit, damage, power and tool flags.
 */
using UnityEngine;

namespace Datatypes {
    [System.Serializable]
    public class ItemMeta {
        public int maxcount = 64;
        public int damage = 100;
        public int power = 0;
        public bool placeable = false;
        public bool breakOriginal = false;
        public bool stoneBreaking = false;
        public bool stoneSmoothing = false;
        public bool woodBreaking = false;
    }

    [System.Serializable]
    public class Item {
        public GameObject item;
        public int count = 1;
        public ItemMeta meta;
    }
}
