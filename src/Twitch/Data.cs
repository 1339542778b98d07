/*
 * Json.NET maps the responses of a device authorization request and a token request onto these
 * types. Opt-in serialization means only members marked JsonProperty are read, and Json.NET fills
 * the private setters during deserialization.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Stgpwc.Twitch
{
    [JsonObject(MemberSerialization.OptIn)]
    public class DeviceVerificationData
    {
        [JsonProperty("device_code")]
        public string DeviceCode { get; private set; }

        [JsonProperty("user_code")]
        public string UserCode { get; private set; }

        [JsonProperty("verification_uri")]
        public Uri VerificationUri { get; private set; }

        [JsonProperty("interval")]
        public uint Interval { get; private set; }

        [JsonProperty("expires_in")]
        public uint Expiry { get; private set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class TokenPair
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; private set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; private set; }

        [JsonProperty("token_type")]
        public string TokenType { get; private set; }

        /// <summary>
        /// The JSON "scope" array becomes this list of strings.
        /// </summary>
        [JsonProperty("scope")]
        public List<string> Scopes { get; private set; }
    }
}
