namespace CysaNor.Biz
{
    /// <summary>
    /// Marks a business class that BizProxy may create in-process instead of calling a service.
    /// </summary>
    public interface IBizTemplate
    {
    }
}
