/*
 * Data contract of seven members, serialized in the order their Order values give, from status at
 * 0 to stateID at 6, each under its property name.
 */
using System.Runtime.Serialization;

namespace wpf_DORTANOR_escolar.App_Code.Entidades
{
  [DataContract]
  class Brigadista_JSON
  {
    [DataMember(Order = 0)]
    public int status { get; set; }
    [DataMember(Order = 1)]
    public string timestamp { get; set; }
    [DataMember(Order = 2)]
    public string courseID { get; set; }
    [DataMember(Order = 3)]
    public string advance { get; set; }
    [DataMember(Order = 4)]
    public string points { get; set; }
    [DataMember(Order = 5)]
    public string txt { get; set; }
    [DataMember(Order = 6)]
    public string stateID { get; set; }
  }
}
