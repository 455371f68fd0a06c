/*
 * Names the JSON contexts a condition can refer to: array, object, property or value.
 */
namespace LitJson
{
    internal enum Condition
    {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
