using Entitas;

namespace Ludo
{
    /// <summary>
    /// A scene object that shows an entity; AddViewSystem links it after instantiating the prefab.
    /// </summary>
    public interface IView
    {
        void Link(IEntity entity);
    }
}
