/*
 * Carries the sorted ads and the display settings that the banner component builds for its view.
 */
using GALREVAN.AdsMng.Business.Models;
using System.Collections.Generic;

namespace GALREVAN.PortalModules.UiBanner.Models
{
    public class UiBannerViewModel
    {
        public List<AdsContentResponseModel> ListAds { get; set; }

        public string Style { get; set; }
        public string BlockLayout { get; set; }

        public string ClassName { get; set; }

        public bool IsLazyLoadImg { get; set; }
        /// <summary>
        /// The banner component always sets this, with 2000 as its default.
        /// </summary>
        public int? DelayTime { get; set; }


    }
}
