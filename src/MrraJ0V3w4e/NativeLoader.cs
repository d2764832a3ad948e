// Stand-in for the sources' missing NativeLoader routine. It decodes nothing: whatever it is given,
// DecodeBase64Unicode returns one fixed placeholder text.
namespace MrraJ0V3w4e
{
    public static class NativeLoader
    {
        /// <summary>
        /// 占位：不还原任何字符串，总是返回同一个固定文本
        /// </summary>
        public static string DecodeBase64Unicode(string text)
        {
            return "placeholder";
        }
    }
}
