using System.Collections.Generic;

namespace CalroVio.Helpers
{
    /// <summary>Body of a push-notification request: the message sent to one device token.</summary>
    public class PushRequest
    {
        public Message message { get; set; }
    }

    /// <summary>The device token, the shown notification and the data sent with it.</summary>
    public class Message
    {
        public string token { get; set; }

        public NotificationContent notification { get; set; }

        public Dictionary<string, string> data { get; set; }
    }

    /// <summary>Title and body text of a push notification.</summary>
    public class NotificationContent
    {
        public string title { get; set; }

        public string body { get; set; }
    }
}
