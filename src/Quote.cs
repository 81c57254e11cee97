/*
 * Plain data classes for quotes and app settings, which QuotesCollection gathers into two lists;
 * none of them holds logic or checks its values.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace Quote2.Common
{
    /// <summary>
    /// Each property carries DataMember, so a DataContractSerializer reads and writes all eight
    /// under their own property names.
    /// </summary>
    [DataContract]
    public class Quote
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Quote1 { get; set; }
        /// <summary>
        /// Kept as a string, so no date format is enforced here.
        /// </summary>
        [DataMember]
        public string Createdon { get; set; }
        [DataMember]
        public string Author { get; set; }
        [DataMember]
        public string BackgroundImage { get; set; }
        [DataMember]
        public string BackgroundMusic { get; set; }
        [DataMember]
        public int CategoryID { get; set; }
        /// <summary>
        /// A plain int; nothing in these classes sorts quotes by it.
        /// </summary>
        [DataMember]
        public int DisplayOrder { get; set; }
    }
    
    [DataContract]
    public class AppSettings
    {
        public string AppName{get;set;}
        public string Title{get;set;}
        public string PlayStorePath{get;set;}
        public string BannerAdUnitID{get;set;}
        public string InterstitialAdID{get;set;}
        public string PkgName{get;set;}
        public string MenuName{get;set;}
        public string TableName{get;set;}
        public string BackgroundColor{get;set;}
        public string BackGroundImage{get;set;}
        public string AlertTitle{get;set;}
        public string AlertMessage{get;set;}        
        public string APIPath{get;set;}
        public string SharingMessage{get;set;}
        public string AppShortURL{get;set;}
        public string URLIP{get;set;}
        public string Fonts { get; set; }
    }

    public class QuotesCollection
    {
        
        /// <summary>
        /// Both lists start empty rather than null, so callers can add to or iterate them without a
        /// null check.
        /// </summary>
        public List<Quote> collection = new List<Quote>();
        public List<AppSettings> appSettings = new List<AppSettings>();
    }
}
