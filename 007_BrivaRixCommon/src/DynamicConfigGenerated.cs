/*
 * Holds a fixed, two-level table of environment settings that the client reads by string key. The
 * top level has "stage_specific", which maps an environment name to its own "servers" and "other"
 * sections, and "common", which holds sections shared by every environment: "servers", "about",
 * "social", "accountrestore" and "other". Every key is a string. Every value is either a string or
 * another dictionary, so a reader has to cast at each level. Nothing here picks the environment;
 * the caller supplies the name and walks down the keys.
 */
using System.Collections.Generic;

namespace BrivaRix.Common
{
    /// <summary>
    /// Carries no instance state. Its only member is the static table, so callers reach it through
    /// the type without creating an object.
    /// </summary>
    public class DynamicConfigGenerated
    {
        /// <summary>
        /// Built once, on first use of the type, from nested collection initializers; each pair
        /// becomes an Add call, so a repeated key at any level throws ArgumentException and the
        /// type fails to initialise. Only the reference is readonly: the dictionaries stay mutable,
        /// and a change made at runtime is seen by every caller. Keys use default object equality,
        /// which for strings means an exact, case-sensitive match, so "Stage 25" (with its space)
        /// and "Stage25" are different keys. Numbers and flags such as "30", "3000" and "true" are
        /// stored as strings and must be parsed. Entries do not all share one key set: Stage20's
        /// "other" holds only app_id and app_name. Some assets_url values are absolute and others
        /// begin with "/". Their placeholders {0} to {4} fill device, the two halves of
        /// screen_resolution and then resource_type and lang, so {1}=1024 and {2}=768 give
        /// screen_resolution=1024x768.
        /// </summary>
        public static readonly Dictionary<object, object> Map = new Dictionary<object, object>() {{
"stage_specific", new Dictionary<object, object>(){{
"Stage9", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "https://cc-fb-stage9.cloud.example"},
{"base_php_path", "https://cc-fb-stage25.cloud.example"},
{"featured_machine", "https://cc-fb-stage9.cloud.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_NINE"},
{"app_name", "cc_stage_nine"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage9_25", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "https://cc-fb-stage9.cloud.example"},
{"base_php_path", "https://cc-fb-stage9.cloud.example"},
{"featured_machine", "https://cc-fb-stage25.cloud.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "https://cc-fb-stage25.cloud.example/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_NINE"},
{"app_name", "cc_stage_nine"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage_dp_a", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://stage-dp-a.devlab.example"},
{"base_php_path", "http://stage-dp-a.devlab.example"},
{"featured_machine", "http://stage-dp-a.devlab.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_DP_A"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage_dp_b", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://stage-dp-b.devlab.example"},
{"base_php_path", "http://stage-dp-b.devlab.example"},
{"featured_machine", "http://stage-dp-b.devlab.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_DP_B"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage_dp_c", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://stage-dp-c.devlab.example"},
{"base_php_path", "http://stage-dp-c.devlab.example"},
{"featured_machine", "http://stage-dp-c.devlab.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_DP_C"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage_dp_d", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://stage-dp-d.devlab.example"},
{"base_php_path", "http://stage-dp-d.devlab.example"},
{"featured_machine", "http://stage-dp-d.devlab.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://stage-dp-d.devlab.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_DP_D"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage_dp_e", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://stage-dp-e.devlab.example"},
{"base_php_path", "http://stage-dp-e.devlab.example"},
{"featured_machine", "http://stage-dp-e.devlab.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://stage-dp-e.devlab.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_DP_E"},
{"app_name", "stage_dp_e"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Dev_dp_a", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://dev-dp-a.devlab.example"},
{"base_php_path", "http://dev-dp-a.devlab.example"},
{"featured_machine", "http://dev-dp-a.devlab.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://dev-dp-a.devlab.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_DEV_DP_A"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Dev_dp_b", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://dev-dp-b.devlab.example"},
{"base_php_path", "http://dev-dp-b.devlab.example"},
{"featured_machine", "http://dev-dp-b.devlab.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://dev-dp-b.devlab.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_DEV_DP_B"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Dev_dp_c", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://dev-dp-c.devlab.example"},
{"base_php_path", "http://dev-dp-c.devlab.example"},
{"featured_machine", "http://dev-dp-c.devlab.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://dev-dp-c.devlab.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_DEV_DP_C"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Dev_dp_d", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://dev-dp-d.devlab.example"},
{"base_php_path", "http://dev-dp-d.devlab.example"},
{"featured_machine", "http://dev-dp-d.devlab.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://dev-dp-d.devlab.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_DEV_DP_D"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Dev_dp_e", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://dev-dp-e.devlab.example"},
{"base_php_path", "http://dev-dp-e.devlab.example"},
{"featured_machine", "http://dev-dp-e.devlab.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://dev-dp-e.devlab.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_DEV_DP_E"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Dev_dp_f", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://dev-dp-f.devlab.example"},
{"base_php_path", "http://dev-dp-f.devlab.example"},
{"featured_machine", "http://dev-dp-f.devlab.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://dev-dp-f.devlab.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_DEV_DP_F"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Dev_dp_g", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://dev-dp-g.devlab.example"},
{"base_php_path", "http://dev-dp-g.devlab.example"},
{"featured_machine", "http://dev-dp-g.devlab.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://dev-dp-g.devlab.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_DEV_DP_G"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Dev_dp_h", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://dev-dp-h.devlab.example"},
{"base_php_path", "http://dev-dp-h.devlab.example"},
{"featured_machine", "http://dev-dp-h.devlab.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://dev-dp-h.devlab.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_DEV_DP_H"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Dev_dp_k", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://dev-dp-k.devlab.example"},
{"base_php_path", "http://dev-dp-k.devlab.example"},
{"featured_machine", "http://dev-dp-k.devlab.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://dev-dp-k.devlab.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_DEV_DP_K"},
{"app_name", "dev_dp_k"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"PreProd", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage-preprod.staging.example"},
{"base_php_path", "http://cc-fb-stage-preprod.staging.example"},
{"featured_machine", "http://cc-fb-stage-preprod.staging.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_PREPROD"},
{"app_name", "cc_stage_preprod"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Prod", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-mobile.example"},
{"base_php_path", "http://cc-fb-php-p1.example"},
{"featured_machine", "http://cc-fb.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_PROD"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage5", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage5.staging.example"},
{"base_php_path", "https://cc-fb-stage2.cloud.example"},
{"featured_machine", "https://cc-fb-stage2.cloud.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_FIVE"},
{"app_name", "cc_stage_preprod"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage6", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage6.cloud.example"},
{"base_php_path", "https://cc-fb-stage2.cloud.example"},
{"featured_machine", "https://cc-fb-stage2.cloud.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_SIX"},
{"app_name", "cc_stage_six"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage7", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage7.cloud.example"},
{"base_php_path", "https://cc-fb-stage7.cloud.example"},
{"featured_machine", "https://cc-fb-stage7.staging.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_SEVEN"},
{"app_name", "cc_stage_seven"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage8", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "https://cc-fb-stage8.cloud.example"},
{"base_php_path", "https://cc-fb-stage8.cloud.example"},
{"featured_machine", "http://cc-fb.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_EIGHT"},
{"app_name", "cc-fb-stage3"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage8_B", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "https://cc-fb-stage8.cloud.example"},
{"base_php_path", "https://cc-fb-stage8.cloud.example"},
{"featured_machine", "https://cc-fb-stage2.cloud.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "https://cc-fb-stage2.cloud.example/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_EIGHT"},
{"app_name", "cc-fb-stage3"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage 25", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage25.cloud.example"},
{"base_php_path", "https://cc-fb-stage25.cloud.example"},
{"featured_machine", "https://cc-fb-stage25.cloud.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_TWENTYFIVE"},
{"app_name", "cc_stage_twentyfive"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage11", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage11.cloud.example"},
{"base_php_path", "http://cc-fb-stage11.cloud.example"},
{"featured_machine", "http://cc-fb-stage11.cloud.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://cc-fb-stage11.cloud.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_ELEVEN"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage11_B", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage11.staging.example"},
{"base_php_path", "http://cc-fb-stage11.staging.example"},
{"featured_machine", "https://cc-fb-stage2.cloud.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "http://scratch-fb-stage4.staging.example/websupport/support/"},
{"assets_url", "https://cc-fb-stage2.cloud.example/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_NINE"},
{"app_name", "cc_stage_nine"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage12", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage12.cloud.example"},
{"base_php_path", "http://cc-fb-stage12.cloud.example"},
{"featured_machine", "http://cc-fb-stage12.cloud.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_TWELVE"},
{"app_name", "cc_stage_twelve"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage13", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage13.cloud.example"},
{"base_php_path", "http://cc-fb-stage13.cloud.example"},
{"featured_machine", "https://cc-fb-stage13.cloud.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "http://cc-fb-stage13.cloud.example/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_THIRTEEN"},
{"app_name", "cc_stage_thirteen"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage14", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage14.cloud.example"},
{"base_php_path", "http://cc-fb-stage14.cloud.example"},
{"featured_machine", "https://cc-fb-stage14.cloud.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "https://cc-fb-stage14.cloud.example/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_FOURTEEN"},
{"app_name", "cc_stage_fourteen"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage15", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage15.cloud.example"},
{"base_php_path", "http://cc-fb-stage15.cloud.example"},
{"featured_machine", "https://cc-fb-stage15.cloud.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "https://cc-fb-stage15.cloud.example/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_FIFTEEN"},
{"app_name", "cc_stage_fifteen"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage16", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage16.cloud.example"},
{"base_php_path", "https://cc-fb-stage2.staging.example"},
{"featured_machine", "https://cc-fb-stage2.staging.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/php/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_SIXTEEN"},
{"app_name", "cc_stage_sixteen"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Stage20", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-stage-20.cloud.example"},
{"base_php_path", "https://cc-stage-20.cloud.example"},
{"featured_machine", "https://cc-stage-20.cloud.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "http://cc-stage-20.cloud.example/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_TWENTY"},
{"app_name", "cc_stage_twenty"}}}}},
{"Minsk", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-stage-01-by.stagebox.example"},
{"base_php_path", "http://cc-stage-01-by.stagebox.example"},
{"featured_machine", "http://cc-stage-01-by.stagebox.example/telrania/cc_fb_en/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_BY"},
{"app_name", "cc_stage_by_first"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"MinskB", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-stage-01-by.stagebox.example"},
{"base_php_path", "http://cc-stage-01-by.stagebox.example"},
{"featured_machine", "https://cc-stage-01-by.stagebox.example/telrania/cc_fb_en/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "https://cc-fb-stage2.cloud.example/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_BY"},
{"app_name", "cc_stage_by_first"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"StageB", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "https://cc-fb-stage2.cloud.example"},
{"base_php_path", "https://cc-fb-stage2.cloud.example"},
{"featured_machine", "http://cc-fb-stage2.cloud.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "http://vs-fb-stage2.staging.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_B"},
{"app_name", "cc_stage_b"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"StageC", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage3.staging.example"},
{"base_php_path", "http://cc-fb-stage3.staging.example"},
{"featured_machine", "https://cc-fb-stage2.cloud.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "http://scratch-fb-stage4.staging.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_NINE"},
{"app_name", "cc-fb-stage3"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"StageC2", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage3.cloud.example"},
{"base_php_path", "http://cc-fb-stage3.cloud.example"},
{"featured_machine", "http://cc-fb-stage3.cloud.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://cc-fb-stage3.cloud.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_NINE"},
{"app_name", "cc-fb-stage3"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"StageC_B", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-stage3.staging.example"},
{"base_php_path", "http://cc-fb-stage3.staging.example"},
{"featured_machine", "https://cc-fb-stage2.cloud.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "http://scratch-fb-stage4.staging.example/websupport/support/"},
{"assets_url", "https://cc-fb-stage2.cloud.example/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_NINE"},
{"app_name", "cc-fb-stage3"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"StageH_B", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://dev-dp-h.devlab.example"},
{"base_php_path", "http://dev-dp-h.devlab.example"},
{"featured_machine", "https://cc-fb-stage2.cloud.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "https://cc-fb-stage2.cloud.example/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_STAGE_EIGHT"},
{"app_name", "cc-fb-stage-13-b"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Dev A", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-kiev-dev-a.kiev.staging.example"},
{"base_php_path", "http://cc-fb-php-p1.example"},
{"featured_machine", "http://cc-fb.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_PROD"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Dev D", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-kiev-dev-d.kiev.staging.example"},
{"base_php_path", "http://cc-fb-php-p1.example"},
{"featured_machine", "http://cc-fb.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_PROD"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"Dev C", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", "http://cc-fb-dev3.devcloud.example"},
{"base_php_path", "http://cc-fb-php-p1.example"},
{"featured_machine", "http://cc-fb.example/telrania/cc_fb_mobile/VideoSlots/cid_1/mobile/featured_icons/{0}.png"},
{"support_start_page", "https://ccsupport.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_PROD"},
{"app_name", "lantavex"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"СС_dDev_C", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", " http://cc-fb-clouddev3.devcloud.example"},
{"base_php_path", "http://cc-fb-clouddev3.devcloud.example "},
{"featured_machine", "https://cc-fb-stage2.staging.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "http://scratch-fb-stage4.staging.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_DDEV_C"},
{"app_name", "cc_ddev_c"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"СС_dDev_D", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", " http://cc-fb-clouddev4.devcloud.example"},
{"base_php_path", "http://cc-fb-clouddev4.devcloud.example "},
{"featured_machine", "https://cc-fb-stage2.staging.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "http://scratch-fb-stage4.staging.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_DDEV_D"},
{"app_name", "cc_ddev_d"},
{"app_key", "YOUR_APP_KEY"}}}}},
{"СС_dDev_E", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"base_path", " http://cc-fb-clouddev5.devcloud.example"},
{"base_php_path", "http://cc-fb-clouddev5.devcloud.example "},
{"featured_machine", "https://cc-fb-stage2.staging.example/telrania/mobile_assets/featured_icons/{0}.png"},
{"support_start_page", "http://scratch-fb-stage4.staging.example/websupport/support/"},
{"assets_url", "/telrania/cc_fb_en/modules/mobile/getAssetsBatchURL.php?device={0}&screen_resolution={1}x{2}&resource_type={3}&lang={4}"}}},
{"other", new Dictionary<object, object>(){{
"app_id", "FB_APP_ID_DDEV_E"},
{"app_name", "cc_ddev_e"},
{"app_key", "YOUR_APP_KEY"}}}}}}},
{"common", new Dictionary<object, object>(){{
"servers", new Dictionary<object, object>(){{
"server_path", "/ClientApi/messagebroker/amf"},
{"lobby_server_path", "/casino-server/messagebroker/amf"},
{"coupon_server_path", "/CouponServer/messagebroker/amf"},
{"maintenace_mode", "/telrania/cc_fb_en/static/mobile_maintenance.php"},
{"payment_callback_url_android", "/casino-server/payment/callbacks/android"},
{"payment_callback_url_amazon", "/casino-server/payment/callbacks/amazon"},
{"payment_callback_url_ios", "/casino-server/payment/callbacks/apple"},
{"payment_callback_url_wp8", "/casino-server/payment/callbacks/wp"},
{"feature_checker_url", "/ClientApi/usersegm/get_available_features.do?version={0}"},
{"global_client_settings_url", "http://cc-fb.example/telrania/cc_fb_en/assets/common/slots/config/GlobalClientSettings.json"}}},
{"about", new Dictionary<object, object>(){{
"terms_url", "http://company.example/terms-of-service.html"},
{"privacy_policy_url", "http://company.example/privacy-policy.html"},
{"website_name", "www.company.example"},
{"website_url", "http://company.example"},
{"appstore_iphone_app_id", "YOUR_IPHONE_APP_STORE_ID"},
{"appstore_ipad_app_id", "YOUR_IPAD_APP_STORE_ID"},
{"appstore_open_rating_url", "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id={0}"},
{"appstore_open_url", "itms-apps://itunes.apple.com/app/id{0}"}}},
{"social", new Dictionary<object, object>(){{
"fb_fan_page_id", "YOUR_FB_FAN_PAGE_ID"},
{"gifts_url", "https://apps.facebook.com/lantavex/?"},
{"itunes_url", "https://itunes.apple.com/us/app/brivarix/idYOUR_IPHONE_APP_STORE_ID?ls=1&amp;mt=8"},
{"image_dailybonus_url", "http://store-ssl-01.example/telrania/cc_fb_en/b_assets/en/core/img/bonus/daily_bonus_whell_fortune.png"},
{"image_superbonus_url", "http://store-ssl-01.example/telrania/cc_fb_en/b_assets/en/core/img/bonus/super_bonus.png"},
{"image_levelup_url", "http://store-ssl-01.example/telrania/cc_fb_en/b_assets/en/core/img/level_en/LevelUp_01.jpg"},
{"image_minigame_url", "http://store-ssl-01.example/telrania/cc_fb_en/b_assets/common/slots/img/wallposts_{0}/bonus.png"},
{"image_freespins_url", "http://store-ssl-01.example/telrania/cc_fb_en/b_assets/common/slots/img/wallposts_{0}/2.png"},
{"image_machine_icon_url", "http://store-ssl-01.example/telrania/cc_fb_en/b_assets/common/slots/img/wallposts_{0}/{1}.png"},
{"image_machine_slot_url", "http://cc-fb.example/telrania/cc_fb_en/b_assets/common/slots/img/game_icon/icon_{0}.png"}}},
{"accountrestore", new Dictionary<object, object>(){{
"cooldown_for_new_users", "4"},
{"cooldown", "30"}}},
{"other", new Dictionary<object, object>(){{
"chartboost_app_id", "YOUR_CHARTBOOST_APP_ID"},
{"chartboost_app_signature", "YOUR_CHARTBOOST_APP_SIGNATURE"},
{"android_galmeria_sdk_key", "YOUR_ANDROID_GALMERIA_SDK_KEY"},
{"android_galmeria_secret_key", "YOUR_ANDROID_GALMERIA_SECRET_KEY"},
{"ios_iphone_galmeria_sdk_key", "YOUR_IPHONE_GALMERIA_SDK_KEY"},
{"ios_iphone_galmeria_secret_key", "YOUR_IPHONE_GALMERIA_SECRET_KEY"},
{"ios_ipad_galmeria_sdk_key", "YOUR_IPAD_GALMERIA_SDK_KEY"},
{"ios_ipad_galmeria_secret_key", "YOUR_IPAD_GALMERIA_SECRET_KEY"},
{"ios_iphone_adx_apple_id", "YOUR_IPHONE_APP_STORE_ID"},
{"adx_client_id", "YOUR_ADX_CLIENT_ID"},
{"ios_ipad_adx_apple_id", "YOUR_IPAD_APP_STORE_ID"},
{"DEV_android_galmeria_sdk_key", "YOUR_DEV_ANDROID_GALMERIA_SDK_KEY"},
{"DEV_android_galmeria_secret_key", "YOUR_DEV_ANDROID_GALMERIA_SECRET_KEY"},
{"DEV_ios_iphone_galmeria_sdk_key", "YOUR_DEV_IOS_GALMERIA_SDK_KEY"},
{"DEV_ios_iphone_galmeria_secret_key", "YOUR_DEV_IOS_GALMERIA_SECRET_KEY"},
{"DEV_ios_ipad_galmeria_sdk_key", "YOUR_DEV_IOS_GALMERIA_SDK_KEY"},
{"DEV_ios_ipad_galmeria_secret_key", "YOUR_DEV_IOS_GALMERIA_SECRET_KEY"},
{"windows_ga_tracking_id", "YOUR_WINDOWS_GA_TRACKING_ID"},
{"google_ga_tracking_id", "YOUR_GOOGLE_GA_TRACKING_ID"},
{"ios_ga_tracking_id", "YOUR_IOS_GA_TRACKING_ID"},
{"amazon_ga_tracking_id", "YOUR_AMAZON_GA_TRACKING_ID"},
{"wp8_ga_tracking_id", "YOUR_WP8_GA_TRACKING_ID"},
{"DEV_google_ga_tracking_id", "YOUR_DEV_GA_TRACKING_ID"},
{"DEV_ios_ga_tracking_id", "YOUR_DEV_GA_TRACKING_ID"},
{"DEV_amazon_ga_tracking_id", "YOUR_DEV_GA_TRACKING_ID"},
{"DEV_wp8_ga_tracking_id", "YOUR_DEV_GA_TRACKING_ID"},
{"adwords_conversionID", "YOUR_ADWORDS_CONVERSION_ID"},
{"fire_adwords_payment_conversion", "0"},
{"adwords_install_label_IOS", "YOUR_ADWORDS_INSTALL_LABEL_IOS"},
{"adwords_payment_label_IOS", "YOUR_ADWORDS_PAYMENT_LABEL_IOS"},
{"adwords_payment_label_Android", "YOUR_ADWORDS_PAYMENT_LABEL_ANDROID"},
{"amazon_hero_widget_base_uri", "http://cc-fb.example/telrania/mobile_assets/VideoSlots/heroWidgets/"},
{"DEV_amazon_hero_widget_base_uri", "https://cc-fb-stage2.cloud.example/telrania/mobile_assets/VideoSlots/heroWidgets/"},
{"amazon_hero_widget_config", "Amazon.HeroWidgets.json"},
{"MGAPLoopTime", "3000"},
{"MGAPLoopCount", "5"},
{"AppsFlyerDevId", "YOUR_APPSFLYER_DEV_KEY"},
{"ADXServiceEnabled", "true"}}}}}, };
    }
}
