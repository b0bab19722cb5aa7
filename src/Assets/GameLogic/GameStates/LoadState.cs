/*
 * A state named LoadState whose lifecycle methods are all empty, so entering, leaving, being
 * covered, resuming and updating have no effect.
 */
namespace Assets.GameLogic.GameStates
{
    using Assets.Core;

    public class LoadState : IState
    {
        public bool IsState(string name)
        {
            return (name == this.Name());
        }

        public void OnEnter()
        {
        }

        public void OnExit()
        {
        }

        public void OnOverlap()
        {
        }

        public void OnResume()
        {
        }

        public string Name()
        {
            return "LoadState";
        }

        public void Update()
        {
        }
    }
}
