namespace Briteto
{    
    /// <summary>
    /// Passes the machine itself so one handler can serve several machines.
    /// </summary>
    public delegate void PPStateChange(PPStateMachine stateMachine);
}
