/*
 * Keeps the current TV guide in memory and replaces it with freshly downloaded entries on each
 * Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxsaRia.Core.Helpers;
using IxsaRia.Core.Models;

namespace IxsaRia.Core.Services
{
    public sealed class TvGuideService: BaseService<TvGuideService>
    {
        public List<TvGuideEntry> TvGuide { get; private set; }


        public TvGuideService()
        {
            TvGuide = new List<TvGuideEntry>();
        }

        public override void Update()
        {
            // Blocks on the download; a failed call yields null, which becomes an empty list.
            TvGuide = WebserviceHelper.CallService<List<TvGuideEntry>>(CommonConstants.Webservice.TVGUIDE_SERVICE_URL).Result?? new List<TvGuideEntry>();
            // Drops entries older than six hours: at 20:00, an entry at 14:00 stays and one at
            // 13:59 goes. The property is replaced, not changed, so readers holding the old list
            // keep it.
            TvGuide = TvGuide.Where(p => p.Date >= DateTime.Now.Subtract(TimeSpan.FromHours(6))).ToList() ??
                    new List<TvGuideEntry>();
        }
    }
}
