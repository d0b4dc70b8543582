public class SceneModeProxy<T> : UnityEngine.MonoBehaviour where T : SceneBase
{
    public T Main { get; set; }

    // 프록시 실행 상태 플래그
    public bool IsRunning { get; private set; }

    public virtual void Initialize()
    {
        IsRunning = false;
    }

    /// <summary>
    /// Overrides must call base so IsRunning becomes true on entry.
    /// </summary>
    public virtual void OnModeEnter(ALVOFEN.LiteFSMState fsm)
    {
        IsRunning = true;
    }

    public virtual void OnModeUpdate(ALVOFEN.LiteFSMState fsm)
    {
        // 자식에서 override해서 여기서 실제 동작/if 문을 넣으면 됨.
    }

    /// <summary>
    /// Overrides must call base, or IsRunning stays true after exit.
    /// </summary>
    public virtual void OnModeExit(ALVOFEN.LiteFSMState fsm)
    {
        IsRunning = false;
    }
}
