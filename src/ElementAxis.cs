/*
 * Holds a list of mesh renderers set in the inspector and hands out that same list, not a copy,
 * through a read-only property.
 */
using UnityEngine;

public static class ElementAxis
{
    #region Enums
    public enum Axis
    {
        XAxis,
        YAxis,
        ZAxis
    }
    #endregion

    #region Methods
    /// <summary>
    /// Static helpers that turn an Axis value into either a unit direction or a force along that
    /// one axis.
    /// </summary>
    public static Vector3 CalculateForceVector(float force,  ElementAxis.Axis axis)
    {
        // Only the chosen component gets the force, so 5 with YAxis gives (0, 5, 0).
        float x = (axis == Axis.XAxis ? force : 0);
        float y = (axis == Axis.YAxis ? force : 0);
        float z = (axis == Axis.ZAxis ? force : 0);

        return new Vector3(x, y, z);
    }

    public static Vector3 CalculateAxisVector(ElementAxis.Axis axis)
    {
        switch (axis)
        {
            case Axis.XAxis: { return Vector3.right; }
            case Axis.YAxis: { return Vector3.up; }
            case Axis.ZAxis: { return Vector3.forward; }
        }

        // Reached only for a value outside the three named members, such as an integer cast to
        // Axis.
        return Vector3.zero;
    }
    #endregion
}
