/*
 * Method attribute that stores a method name and a button width; each instance copies
 * kDefaultButtonWidth when it is constructed, so changing that static only affects attributes
 * created afterwards.
 */
using UnityEngine;

[System.AttributeUsage(System.AttributeTargets.Method)]
public class InspectorButtonAttribute : PropertyAttribute
{
    public readonly string MethodName;

    private float _buttonWidth = kDefaultButtonWidth;
    public InspectorButtonAttribute(string MethodName)
    {
        this.MethodName = MethodName;
    }

    public float ButtonWidth
    {
        get
        {
            return _buttonWidth;
        }
        set
        {
            _buttonWidth = value;
        }
    }
    public static float kDefaultButtonWidth = 150f;
}
