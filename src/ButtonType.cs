/// <summary>
/// Which of the two arrows an ArrowButton is.
/// </summary>
public enum ButtonType
{
    LeftArrow,
    RightArrow
}
