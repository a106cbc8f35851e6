/*
 * Shared settings for the cloud client code: an enum of server choices, each tagged with a display
 * label, a table from server choice to base address, the default choice, feature switches, lists
 * of ids and media limits. Most values are mutable statics, so a change made at runtime is seen by
 * every reader.
 */
using System;
using System.Collections.Generic;
using CSharpUtils;

namespace CSharpCloudUtils
{   
    public class CloudConsts
    {
        /// <summary>
        /// Each member carries a StringValue label, and the numbers are explicit from 0 to 7.
        /// Because Live is 0, default(CloudServerType) is also the live server.
        /// </summary>
        public enum CloudServerType
        {
            [StringValue("Live")]
            ST_CUTWISE_LIVE_SECURED = 0,
            [StringValue("Staging")]
            ST_CUTWISE_STAGING_SECURED = 1,
            [StringValue("Testing")]
            ST_CUTWISE_TESTING_SECURED = 2,
            [StringValue("Plotting Live")]
            ST_CUTWISE_PLOTTING_LIVE = 3,
            [StringValue("Plotting Live Secured")]
            ST_CUTWISE_PLOTTING_LIVE_SECURED = 4,
            [StringValue("Plotting Staging Secured")]
            ST_CUTWISE_PLOTTING_STAGING_SECURED = 5,
            [StringValue("Plotting Testing Secured")]
            ST_CUTWISE_PLOTTING_TESTING_SECURED = 6,
            [StringValue("Custom")]
            ST_CUSTOM = 7
        }        

        public static readonly CloudServerType DEFAULT_SERVER_TYPE = CloudServerType.ST_CUTWISE_LIVE_SECURED;

        /// <summary>
        /// readonly fixes only the reference, so entries can still be added or changed. Seven of
        /// the eight members have an entry, but ST_CUSTOM has none, so indexing with it throws
        /// KeyNotFoundException and TryGetValue returns false. Only ST_CUTWISE_PLOTTING_LIVE maps
        /// to a plain http address.
        /// </summary>
        public static readonly Dictionary<CloudServerType, String> SERVER_URLS = new Dictionary<CloudServerType, String>()
                                                                                       {
                                                                                           {CloudServerType.ST_CUTWISE_LIVE_SECURED, "https://cloud.example"},
                                                                                           {CloudServerType.ST_CUTWISE_STAGING_SECURED, "https://staging.cloud.example"},
                                                                                           {CloudServerType.ST_CUTWISE_TESTING_SECURED, "https://testing.cloud.example"},
                                                                                           {CloudServerType.ST_CUTWISE_PLOTTING_LIVE, "http://collector.plotting.cloud.example"},
                                                                                           {CloudServerType.ST_CUTWISE_PLOTTING_LIVE_SECURED, "https://collector-plotting.cloud.example"},
                                                                                           {CloudServerType.ST_CUTWISE_PLOTTING_STAGING_SECURED, "https://collector-staging-plotting.cloud.example"},
                                                                                           {CloudServerType.ST_CUTWISE_PLOTTING_TESTING_SECURED, "https://collector-testing-plotting.cloud.example"}
                                                                                       };

        /// <summary>
        /// The ids are strings, so a lookup such as Array.IndexOf matches text, not numbers: "7" is
        /// found but "07" is not.
        /// </summary>
        public static String[] B2B_STAGING_IDS = new String[] { "1", "2", "3", "4", "5", "7", "10", "23", "34" };
        public static String[] B2B_TESTING_IDS = new String[] { "1", "2", "3" };

        public static Boolean USING_ANY_SERVER_ENABLED = true; //indicates whether options panels can be used (feature turned on or off)
        public static Boolean CAN_USE_ANY_SERVER = false; //indicates whether the current build can use the other options panel
        public static Boolean SHOW_OTHER_OPTIONS_PANEL = false; //indicates whether the other options panel is shown
     
        /// <summary>
        /// As a const, this value is copied into calling assemblies at compile time, unlike the
        /// static fields around it.
        /// </summary>
        public const UInt32 LOG_EVENTS_MAX_NUMBER = 100000;

        /// <summary>
        /// These limits are plain statics rather than const, so code can change them at runtime for
        /// all callers.
        /// </summary>
        public static UInt32 JPEG_QSCALE = 3;
        public static UInt32 JPEG_MAX_SIDE_SIZE = 300;
        public static UInt32 WEBM_MAX_SIDE_SIZE = 600;

        public static Boolean REQUIRE_VALID_SSL_CERTIFICATES = true;

        public const String USERMANUAL_WEB_LINK = "https://wiki.example/display/CUD/Cloud+Uploader+2.13";
    }
}
