/*
 * Wraps one Unity container behind IDIContainer and forwards type, named, singleton and instance
 * registrations and resolutions to it. Registrations need to happen before the Resolve calls that
 * depend on them.
 */
using Unity;
using Unity.Lifetime;

namespace ALRATO.DI
{
    public class DIContainer : IDIContainer
    {
        private readonly IUnityContainer _container;

        public DIContainer()
        {
            // The Diagnostic extension adds Unity's extra validation checks during resolution.
            _container = new UnityContainer().AddExtension(new Diagnostic());
        }

        public void RegisterType<TFrom, TTo>() where TTo : TFrom =>
             _container.RegisterType<TFrom, TTo>();

        public void RegisterType<TFrom, TTo>(string name) where TTo : TFrom =>
            _container.RegisterType<TFrom, TTo>(name);

        /// <summary>
        /// Registers TTo itself and both abstractions, each with a container-controlled lifetime,
        /// so any of the three types can be resolved.
        /// </summary>
        public void RegisterTypeSingleton<TFrom1, TFrom2, TTo>() where TTo : TFrom1, TFrom2
        {
            _container.RegisterType<TTo>(new ContainerControlledLifetimeManager());
            _container.RegisterType<TFrom1, TTo>(new ContainerControlledLifetimeManager());
            _container.RegisterType<TFrom2, TTo>(new ContainerControlledLifetimeManager());
        }

        public void RegisterTypeSingleton<TFrom, TTo>() where TTo : TFrom
        {
            _container.RegisterType<TTo>(new ContainerControlledLifetimeManager());
            _container.RegisterType<TFrom, TTo>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Casting to TFrom makes Unity register the instance under TFrom instead of TTo.
        /// </summary>
        public void RegisterInstance<TFrom, TTo>(TTo obj) where TTo : TFrom =>
            _container.RegisterInstance((TFrom)obj, new ContainerControlledLifetimeManager());

        public void RegisterInstance<T>(T obj) =>
            _container.RegisterInstance(obj);

        public T Resolve<T>() =>
            _container.Resolve<T>();

        public T Resolve<T>(string name) =>
            _container.Resolve<T>(name);
    }
}
