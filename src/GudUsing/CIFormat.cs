/*
 * Single-method interface that maps one string to its formatted form.
 */
namespace GudUsing.Fill
{
    //形容一个格式化过程的接口
    public interface IFormat
    {
        string Format(string v);
    }
}
