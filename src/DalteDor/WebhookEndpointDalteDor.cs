/*
 * Carries one endpoint configuration through DataContract serialization, holding strings for
 * address, key, certificate, plugin and descriptive text, two flags and creation and last-edit
 * stamps. Every value is a [DataMember] property over a private field, with no checks, so any
 * consistency between the fields is left to the code that fills them.
 */
using System;
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    /// <summary>
    /// No Name, Namespace or Order is given, so the wire contract follows the class name, its CLR
    /// namespace and the alphabetical order of member names; renaming any of these breaks
    /// compatibility with existing payloads.
    /// </summary>
    [DataContract]
    public class WebhookEndpointDalteDor
    {
        private string _id;
        private string _urlEndpoint;
        private string _apiKey;
        private string _certificateName;
        private string _name;
        private string _description;
        private string _pluginName;
        private string _pluginClassName;
        /// <summary>
        /// Both flags default to false, so a record built or deserialized without them reads as
        /// neither disabled nor suspended.
        /// </summary>
        private bool _disabled;
        private bool _suspended;
        private string _creationUser;
        private string _creationUserId;
        /// <summary>
        /// Non-nullable dates fall back to DateTime.MinValue when not set.
        /// </summary>
        private DateTime _creationDate;
        private string _lastEditUser;
        private string _lastEditUserId;
        private DateTime _lastEditDate;

        [DataMember]
        public string Id { get => _id; set => _id = value; }

        [DataMember]
        public string UrlEndpoint { get => _urlEndpoint; set => _urlEndpoint = value; }

        [DataMember]
        public string ApiKey { get => _apiKey; set => _apiKey = value; }

        [DataMember]
        public string CertificateName { get => _certificateName; set => _certificateName = value; }

        [DataMember]
        public string Name { get => _name; set => _name = value; }

        [DataMember]
        public string Description { get => _description; set => _description = value; }

        [DataMember]
        public string PluginName { get => _pluginName; set => _pluginName = value; }

        [DataMember]
        public string PluginClassName { get => _pluginClassName; set => _pluginClassName = value; }

        /// <summary>
        /// The setter only stores the value; nothing here ties it to Suspended.
        /// </summary>
        [DataMember]
        public bool Disabled { get => _disabled; set => _disabled = value; }

        [DataMember]
        public bool Suspended { get => _suspended; set => _suspended = value; }

        [DataMember]
        public string CreationUser { get => _creationUser; set => _creationUser = value; }

        [DataMember]
        public string CreationUserId { get => _creationUserId; set => _creationUserId = value; }

        [DataMember]
        public DateTime CreationDate { get => _creationDate; set => _creationDate = value; }

        [DataMember]
        public string LastEditUser { get => _lastEditUser; set => _lastEditUser = value; }

        [DataMember]
        public string LastEditUserId { get => _lastEditUserId; set => _lastEditUserId = value; }

        [DataMember]
        public DateTime LastEditDate { get => _lastEditDate; set => _lastEditDate = value; }
    }
}
