/*
 * Field attribute that only carries a title; the parameterless constructor leaves it empty.
 */
using UnityEngine;

public class SeparatorAttribute : PropertyAttribute
{

    public readonly string title;

    public SeparatorAttribute()
    {
        this.title = string.Empty;
    }

    public SeparatorAttribute(string _title)
    {
        this.title = _title;
    }
}
