// Plain stand-in for the StructureMap 2.x container (only 4.x, with another API, is served).
// It holds the members this program calls: assembly scanning, [PluginFamily]/[Pluggable]
// attributes, default-name selection, constructor injection and singletons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace StructureMap
{
    /// <summary>
    /// Marks an interface or base class as a family; DefaultKey names the [Pluggable] class
    /// that GetInstance builds unless SetDefaultInstanceName picks another.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
    public class PluginFamilyAttribute : Attribute
    {
        public PluginFamilyAttribute(string defaultKey)
        {
            DefaultKey = defaultKey;
        }

        public string DefaultKey { get; private set; }

        public bool IsSingleton { get; set; }
    }

    /// <summary>
    /// Names a concrete class so a family can select it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class PluggableAttribute : Attribute
    {
        public PluggableAttribute(string concreteKey)
        {
            ConcreteKey = concreteKey;
        }

        public string ConcreteKey { get; private set; }
    }

    public static class StructureMapConfiguration
    {
        internal static readonly List<Assembly> Assemblies = new List<Assembly>();

        /// <summary>
        /// Only stored: this stub reads no configuration file whatever the flag says, unlike
        /// StructureMap 2.x, which reads StructureMap.config when it is true.
        /// </summary>
        public static bool UseDefaultStructureMapConfigFile { get; set; }

        public static ScanAssembliesExpression ScanAssemblies()
        {
            return new ScanAssembliesExpression();
        }
    }

    public class ScanAssembliesExpression
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScanAssembliesExpression IncludeTheCallingAssembly()
        {
            return Include(Assembly.GetCallingAssembly());
        }

        public ScanAssembliesExpression IncludeAssemblyContainingType<T>()
        {
            return Include(typeof(T).Assembly);
        }

        private ScanAssembliesExpression Include(Assembly assembly)
        {
            lock (StructureMapConfiguration.Assemblies)
            {
                if (!StructureMapConfiguration.Assemblies.Contains(assembly))
                {
                    StructureMapConfiguration.Assemblies.Add(assembly);
                }
            }
            return this;
        }
    }

    public static class ObjectFactory
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<Type, string> defaultNames = new Dictionary<Type, string>();
        private static readonly Dictionary<Type, object> singletons = new Dictionary<Type, object>();

        public static T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T));
        }

        public static void SetDefaultInstanceName<T>(string name)
        {
            lock (sync)
            {
                defaultNames[typeof(T)] = name;
            }
        }

        private static object GetInstance(Type family)
        {
            lock (sync)
            {
                PluginFamilyAttribute familyAttribute = (PluginFamilyAttribute)Attribute.GetCustomAttribute(family, typeof(PluginFamilyAttribute), false);
                bool singleton = familyAttribute != null && familyAttribute.IsSingleton;
                object instance;
                if (singleton && singletons.TryGetValue(family, out instance))
                {
                    return instance;
                }

                string key;
                if (!defaultNames.TryGetValue(family, out key))
                {
                    key = familyAttribute != null ? familyAttribute.DefaultKey : "Default";
                }

                instance = Build(FindPluggedType(family, key));
                if (singleton)
                {
                    singletons[family] = instance;
                }
                return instance;
            }
        }

        private static Type FindPluggedType(Type family, string key)
        {
            foreach (Assembly assembly in StructureMapConfiguration.Assemblies)
            {
                foreach (Type type in assembly.GetTypes())
                {
                    PluggableAttribute pluggable = (PluggableAttribute)Attribute.GetCustomAttribute(type, typeof(PluggableAttribute), false);
                    if (pluggable != null && pluggable.ConcreteKey == key && !type.IsAbstract && family.IsAssignableFrom(type))
                    {
                        return type;
                    }
                }
            }
            if (!family.IsAbstract && !family.IsInterface)
            {
                return family;
            }
            throw new StructureMapException(string.Format("No [Pluggable(\"{0}\")] class for {1} in the scanned assemblies", key, family.FullName));
        }

        private static object Build(Type concrete)
        {
            ConstructorInfo constructor = concrete.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault();
            if (constructor == null)
            {
                throw new StructureMapException("No public constructor on " + concrete.FullName);
            }
            object[] arguments = constructor.GetParameters().Select(p => GetInstance(p.ParameterType)).ToArray();
            try
            {
                return constructor.Invoke(arguments);
            }
            catch (TargetInvocationException e)
            {
                throw new StructureMapException("Building " + concrete.FullName + " failed: " + e.InnerException.Message, e.InnerException);
            }
        }
    }

    public class StructureMapException : Exception
    {
        public StructureMapException(string message) : base(message)
        {
        }

        public StructureMapException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
