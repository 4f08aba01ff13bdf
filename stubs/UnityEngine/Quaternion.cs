// Stand-in for the Unity engine: a rotation, carried but never computed.
namespace UnityEngine;

public struct Quaternion
{
}
