namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// Maps model objects of type <typeparamref name="T"/> to data transfer objects and back.
    /// </summary>
    public interface IDtoModelMapper<T>
    {
        T MapToObject(IDto dto);

        IDto MapToDto(T source);

        bool CanMapObject(T obj);
    }
}
