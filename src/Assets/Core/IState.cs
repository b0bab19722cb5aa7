/*
 * State contract with enter, exit, overlap and resume hooks, name queries and an update call.
 */
namespace Assets.Core
{
    public interface IState
    {
        void OnEnter();
        void OnExit();
        void OnOverlap();
        void OnResume();
        bool IsState(string name);
        string Name();
        void Update();
    }
}
