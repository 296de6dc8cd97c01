namespace MatchThree
{
    /// <summary>
    /// Carries no data; published on the SL_AnimateHint signal.
    /// </summary>
    public class SL_AnimateHintCommand : uFrame.MVVM.ViewModelCommand
    {
    }
}
