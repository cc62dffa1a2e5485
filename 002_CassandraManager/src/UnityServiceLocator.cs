/*
 * Wraps a Unity container for registering and resolving types. ConvertA maps a type, optionally
 * under a name, with Unity's default transient lifetime. ConvertB maps it with a
 * container-controlled lifetime, so the container hands out one shared instance. Write registers
 * an existing instance.
 */
using System;
using System.Collections.Generic;
using Unity;
using Unity.Lifetime;

internal sealed class UnityServiceLocator : AppConfig
{
    private readonly IUnityContainer container;
    private readonly Dictionary<Type, Type> mappings;
    private readonly Dictionary<Type, object> instances;

    public UnityServiceLocator()
    {
        container = new UnityContainer();
        mappings = new Dictionary<Type, Type>();
        instances = new Dictionary<Type, object>();
    }

    public void ConvertA<TFrom, TTo>() where TTo : TFrom
    {
        container.RegisterType<TFrom, TTo>();
    }

    public void ConvertA<TFrom, TTo>(string name) where TTo : TFrom
    {
        container.RegisterType<TFrom, TTo>(name);
    }

    public void ConvertB<TFrom, TTo>() where TTo : TFrom
    {
        // Also records the pair in a dictionary; Dictionary.Add throws ArgumentException if the
        // same TFrom is registered twice.
        mappings.Add(typeof(TFrom), typeof(TTo));
        container.RegisterType<TFrom, TTo>(new ContainerControlledLifetimeManager());
    }

    public void Write<T>(T instance)
    {
        // As with mappings, registering a second instance of the same T throws before the
        // container is touched.
        instances.Add(typeof(T), instance);
        container.RegisterInstance<T>(instance);
    }

    public T Resolve<T>()
    {
        return container.Resolve<T>();
    }

    public T Resolve<T>(string name)
    {
        return container.Resolve<T>(name);
    }
}
