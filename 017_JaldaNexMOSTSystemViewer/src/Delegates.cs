namespace JaldaNex.MOST.SystemViewer
{
    /** @brief Generic event handler delegate used in the API.
     *  @param sender Owner of the event.
     *  @param e Additional event arguments (depend on the actually event). 
     */
    public delegate void GenericEventHandler(object sender, object e);
}
