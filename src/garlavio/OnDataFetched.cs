/*
 * Callback delegate that receives fetched data of any type T.
 */
namespace garlavio
{
    public delegate void OnDataFetched<T>(T data);
}
