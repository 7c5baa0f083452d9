/*
 * Base for attributes on enum members. GetAttribute finds the enum field for a value by reflection
 * and returns the first attribute of the requested type.
 */
using System;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
public abstract class AbstractEnumCustomAttribute : Attribute {
    protected static TAttr GetAttribute<TAttr>(Enum value) where TAttr : AbstractEnumCustomAttribute
    {
        Type type = value.GetType();
        string name = Enum.GetName(type, value);
        var field = type.GetField(name);
        var attrs = (TAttr[])field.GetCustomAttributes(typeof(TAttr), false);
        // A member without the attribute yields an empty array, so this index throws
        // IndexOutOfRangeException.
        return attrs[0];
    }
}
