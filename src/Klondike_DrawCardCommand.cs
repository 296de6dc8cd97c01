namespace MatchThree
{
    /// <summary>
    /// Carries no data; published on the Klondike_DrawCard signal.
    /// </summary>
    public class Klondike_DrawCardCommand : uFrame.MVVM.ViewModelCommand
    {
    }
}
