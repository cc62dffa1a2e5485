/*
 * Lets callers register mappings and resolve services without depending on Unity types.
 */
namespace ALRATO.DI
{
    public interface IDIContainer
    {
        void RegisterType<TFrom, TTo>() where TTo : TFrom;
        void RegisterType<TFrom, TTo>(string name) where TTo : TFrom;
        void RegisterTypeSingleton<TFrom, TTo>() where TTo : TFrom;
        void RegisterTypeSingleton<TFrom1, TFrom2, TTo>() where TTo : TFrom1, TFrom2;
        /// <summary>
        /// The instance is registered under the inferred type T.
        /// </summary>
        void RegisterInstance<T>(T obj);
        T Resolve<T>();
        T Resolve<T>(string name);
    }
}
