namespace States
{
    public class GenericPopupStateStartParameter : TutorialPopUpStateStartParameter
    {
    }

    /// <summary>
    /// The tutorial popup, asking any question with two buttons.
    /// </summary>
    public class GenericPopupState : TutorialState
    {
    }
}
