/*
 * One TV guide item read from the guide JSON: its start time and program name.
 */
using System;
using Newtonsoft.Json;

namespace IxsaRia.Core.Models
{
    public class TvGuideEntry
    {
        [JsonProperty(PropertyName = "datetime")]
        public DateTime Date { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Program { get; set; }
    }
}
