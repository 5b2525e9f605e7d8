/*
 * Event argument types: one carries a single message string, the other a reward type and amount.
 */
namespace ELTAVEL.ChannelAds.Api
{
    /// <summary>
    /// 当视频没有加载出来会调用此方法返回原因
    /// </summary>
    public class AdFailedToLoadEventArgs : System.EventArgs
    {
        public string Message { get; set; }
    }
    //视频观看结束发送奖励
    public class Reward : System.EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }
}
