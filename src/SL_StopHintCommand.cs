namespace MatchThree
{
    /// <summary>
    /// Carries no data; published on the SL_StopHint signal.
    /// </summary>
    public class SL_StopHintCommand : uFrame.MVVM.ViewModelCommand
    {
    }
}
