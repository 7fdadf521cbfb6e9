// Stand-in for Zenject: the interface this project implements.
namespace Zenject;

public interface IInitializable {
    void Initialize();
}
