/*
 * Binds static delegate fields at run time: ResolveDelegates finds a holder type by row number,
 * then points each of its public fields at a method derived from that field's own metadata token.
 */
namespace DelegateProtection;

using RuntimeProtection;
using System;
using System.Reflection;

internal class DelegateResolver
{
    internal static Module manifestModule;

    internal static void ResolveDelegates(int typemdt)
    {
        // Adding 0x2000000 turns the row number into a TypeDef token, so typemdt 3 resolves token
        // 0x2000003.
        Type delegateHolderType = manifestModule.ResolveType(0x2000000 + typemdt);
        foreach (FieldInfo field in delegateHolderType.GetFields())
        {
            // The fixed offset pairs each field with one method; the cast throws if that token
            // resolves to a constructor.
            MethodInfo methodInfo = (MethodInfo)manifestModule.ResolveMethod(field.MetadataToken + 100663296);
            field.SetValue(null, Delegate.CreateDelegate(delegateHolderType, methodInfo));
        }
    }

    public DelegateResolver()
    {
        RuntimeInitializer.Initialize();
    }

    static DelegateResolver()
    {
        RuntimeInitializer.Initialize();
        // Static methods read this, so it is set once here before any call to ResolveDelegates.
        manifestModule = typeof(DelegateResolver).Assembly.ManifestModule;
    }

    internal delegate void ObjectCallback(object o);
}
