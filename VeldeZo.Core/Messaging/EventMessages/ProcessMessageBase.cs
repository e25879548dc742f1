/*
 * A payload-free base for process requests, plus a message asking to upscale well logs.
 */
namespace VeldeZo.Core.Messaging.EventMessages
{
    public class ProcessMessageBase : EventMessageBase
    {

    }

    public class UpscaleWellLogsMessage : ProcessMessageBase
    {
        public UpscaleWellLogsMessage() : base()
        {
            Message = "Upscale Well Logs";
        }
    }
}
