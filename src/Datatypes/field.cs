/*
 * Struct wrapping one GameObject. Its overrides defer to the default value-type equality, hashing
 * and type-name formatting.
 */
using UnityEngine;

namespace Datatypes {
    public struct Field {
        public GameObject field;

        public override bool Equals(object obj) {
            return base.Equals(obj);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override string ToString() {
            return base.ToString();
        }
    }
}
