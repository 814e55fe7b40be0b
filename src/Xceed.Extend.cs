using System.Windows.Forms;
using log4net;

namespace Zenvitor.OnlineRecorder
{
  /// <summary>
  /// 调用最简单的空代理函数
  /// </summary>
  public delegate void FormCallback();

  public static class FormExt
  {
    static ILog log = log4net.LogManager.GetLogger(typeof(FormExt));

    /// <summary>
    /// Invoke the F when it's in another thread, and Invoke it directly when it's not for convenience
    /// 安全的调用，如果处于Control的创建线程中，则自动直接调用，否则调用Invoke
    /// </summary>
    /// <param name="form"></param>
    /// <param name="callback">回调函数</param>
    public static void SafeInvokeCallback(this Form form, FormCallback callback)
    {
      // Every exception from Invoke or the callback is logged and not passed on to the caller.
      try
      {
        if (form.InvokeRequired)
        {
          form.Invoke(callback);
        }
        else
        {
          callback();
        }
      }
      catch (System.Exception ex)
      {
        log.ErrorFormat("Error in calling back on the form, {0}.", ex.Message);
      }
    }
    public static void SafeBeginInvokeCallback(this Form form, FormCallback callback)
    {
      try
      {
        if (form.InvokeRequired)
        {
          // Returns at once. Exceptions thrown later by the callback on the interface thread are
          // not caught here.
          form.BeginInvoke(callback);
        }
        else
        {
          callback();
        }
      }
      catch (System.Exception ex)
      {
        log.ErrorFormat("Error in calling back on the form, {0}.", ex.Message);
      }
    }
  }
}
