/*
 * Static helpers that turn 3D positions into 2D grid coordinates: drop z, step along a facing
 * direction, and floor to a cell.
 */
using UnityEngine;

namespace Datatypes {
    public struct Modifiler {

        public static Vector2 Project3Dto2D(Vector3 vector) {
            return new Vector2(vector.x, vector.y);
        }

        /// <summary>
        /// Returns Vector2.zero unless the vector's z equals z exactly; otherwise returns its x and
        /// y.
        /// </summary>
        public static Vector2 Project3Dto2D(Vector3 vector, float z) {
            Vector2 vector2 = new Vector2(vector.x, vector.y);
            if(vector.z != z) {
                vector2 = Vector2.zero;
            }
            return vector2;
        }

        /// <summary>
        /// Shifts the vector by power along the facing axis. Unrotated returns an unchanged copy.
        /// </summary>
        public static Vector2 Move(Vector2 vector, Datatypes.Rotation rotation, float power = 1.0f) {
            Vector2 outVector = new Vector2(vector.x, vector.y);
            if(rotation == Datatypes.Rotation.Up) {
                outVector.y += power;
            }
            if (rotation == Datatypes.Rotation.Down) {
                outVector.y -= power;
            }
            if (rotation == Datatypes.Rotation.Right) {
                outVector.x += power;
            }
            if (rotation == Datatypes.Rotation.Left) {
                outVector.x -= power;
            }
            return outVector;
        }

        /// <summary>
        /// Floors each component through Centrilize, so (2.7, -0.2) gives (2, -1).
        /// </summary>
        public static Vector2 Round(Vector2 vector) {
            Vector2 vector2 = vector;
            vector2.x = Centrilize(vector.x);
            vector2.y = Centrilize(vector.y);
            return vector2;
        }

        public static float Centrilize(float value) {
            return Floor(value);
        }

        public static float Floor(float value) {
            return Mathf.Floor(value);
        }

    }
}
