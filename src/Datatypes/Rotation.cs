/*
 * Facing directions. Unrotated is the default value, and Move adds no offset for it.
 */
namespace Datatypes {
    public enum Rotation { Unrotated, Up, Down, Right, Left }
}
