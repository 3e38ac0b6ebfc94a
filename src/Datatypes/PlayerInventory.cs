/*
 * Holds exactly five item slots in separate fields and lets callers reach them by index 0 to 4.
 */
using UnityEngine;

namespace Datatypes {
    [System.Serializable]
    public class PlayerInventory {
        public Item item0;
        public Item item1;
        public Item item2;
        public Item item3;
        public Item item4;
        public Item GetItemAt(int at) {
            switch (at) {
                case 0: { return this.item0; }
                case 1: { return this.item1; }
                case 2: { return this.item2; }
                case 3: { return this.item3; }
                case 4: { return this.item4; }
                // Any other index returns a new default Item that is not stored, so changes made
                // to it are lost.
                default: {
                    return new Item();
                }
            }
        }
        /// <summary>
        /// An index outside 0 to 4 is ignored without error.
        /// </summary>
        public void SetItemAt(int at, Item item) {
            switch (at) {
                case 0: { this.item0 = item; break;}
                case 1: { this.item1 = item; break;}
                case 2: { this.item2 = item; break;}
                case 3: { this.item3 = item; break;}
                case 4: { this.item4 = item; break;}
            }
        }
    }
}
