namespace PreviewIt
{
    /// <summary>
    /// Hands out the previewer that PreviewersManager keeps under a previewer name.
    /// </summary>
    public interface IPreviewerRetriever
    {
        IPreviewItPreviewer GetPreviewer();
    }
}
