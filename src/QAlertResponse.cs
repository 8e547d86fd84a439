/*
 * Defines a reply of alert entries: a total count plus a list whose entries each hold an id, an
 * item, alert text and a changeTo value.
 */
using System;
using System.Xml.Serialization;

using System.Runtime.Serialization;
using System.Collections.Generic;

namespace BRIRARA.KB.Services.Contracts {
  [Serializable]
  [DataContract]
  public class QAlertResponse {
    /// <summary>
    /// The data-contract serializer doesn't run constructors, so this empty list exists only for
    /// objects built in code; a deserialized reply without qalerts has a null list.
    /// </summary>
    public QAlertResponse() {
      this.QAlertEntries = new QAlertEntries();
    }
    
    [DataMember(Name = "totalCount")]
    public int TotalQAlertEntries { get; set; }
    
    [DataMember(Name = "qalerts")]
    public QAlertEntries QAlertEntries { get; set; }
  }

  [Serializable]
  [CollectionDataContract]
  public class QAlertEntries : List<QAlertEntry> { }

  [Serializable]
  [DataContract]
  public class QAlertEntry {
    [DataMember(Name = "id")]
    public int Id { get; set; }
    
    [DataMember(Name = "item")]
    public string Item { get; set; }
    
    [DataMember(Name = "alert")]
    public string Alert { get; set; }

    [DataMember(Name = "changeTo")]
    public string ChangeTo { get; set; }
  }
}
