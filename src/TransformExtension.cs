using UnityEngine;

public static class TransformExtension
{
    // This is a very common method to find a child by the Transform.name
    public static Transform FindChildByRecursive(this Transform aParent, string aName)
    {
        // Direct children are checked first, then each subtree depth-first; returns null when
        // nothing matches.
        Transform result = aParent.Find(aName);
        if (result != null)
            return result;
        foreach (Transform child in aParent)
        {
            result = child.FindChildByRecursive(aName);
            if (result != null)
                return result;
        }
        return null;
    }
}
