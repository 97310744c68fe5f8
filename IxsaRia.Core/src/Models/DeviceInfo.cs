/*
 * Describes the device sent to the registration service, under the JSON names the service expects.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IxsaRia.Core.Models
{
    /// <summary>
    /// Values are written as strings; EnumMember sets the text, so iOS is sent as "IOS" while
    /// Unknown keeps its own name.
    /// </summary>
    [JsonConverter(typeof (StringEnumConverter))]
    public enum DeviceType
    {
        Unknown,
        [System.Runtime.Serialization.EnumMember(Value = "IOS")]
        iOS,
        [System.Runtime.Serialization.EnumMember(Value = "Android")]
        Android
    }

    public class DeviceInfo
    {
        [JsonProperty(PropertyName = "userID")]
        public string UserId { get; set; }

        [JsonProperty(PropertyName = "deviceID")]
        public string DeviceId { get; set; }

        [JsonProperty(PropertyName = "type")]
        public DeviceType DeviceType { get; set; }
    }
}
