using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>
/// Helper for .Net reflection methods
/// </summary>
public class ReflectionHelper
{
    /// <summary>
    /// Get all hard classes inherited from the given type
    /// </summary>
    public static List<Type> GetConcreteClassList(Type type)
    {
        List<Assembly> assemblyList = AppDomain.CurrentDomain.GetAssemblies().ToList();
        // This scans every type in every loaded assembly, so it is slow. Where some types of an
        // assembly cannot be loaded, the ones that can are kept.
        List<Type> allTypeList = assemblyList.SelectMany(aAssembly =>
        {
            try { return aAssembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(aType => aType != null).ToArray(); }
        }).ToList();
        return allTypeList.FindAll(aType => type.IsAssignableFrom(aType) && aType.IsClass && !aType.IsAbstract);
    }

    /// <summary>
    /// Get all hard classes inherited from the given type,
    /// and the way to construct their instance
    /// </summary>
    public static List<T> GetConcreteClassInstanceList<T>()
    {
        List<Type> concreteClassList = GetConcreteClassList(typeof(T));
        List<T> result = new List<T>();

        concreteClassList.ForEach(aType =>
        {
            // Each found type needs a public parameterless constructor. Otherwise GetConstructor
            // returns null and Invoke throws.
            result.Add((T)aType.GetConstructor(Type.EmptyTypes).Invoke(null));
        });

        return result;
    }
}
