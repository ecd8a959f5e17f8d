namespace Briteto
{    
    /// <summary>
    /// Passes the machine itself so one handler can serve several machines.
    /// </summary>
    public delegate void PPStateChange(PPStateMachine stateMachine);

    /// <summary>
    /// Holds a current state and raises OnStateChange when it changes.
    /// </summary>
    public class PPStateMachine
    {
        public event PPStateChange OnStateChange;

        public int CurrentState { get; private set; }

        public void SetState(int newState)
        {
            if (newState != CurrentState)
            {
                CurrentState = newState;
                if (OnStateChange != null)
                {
                    OnStateChange(this);
                }
            }
        }
    }
}
