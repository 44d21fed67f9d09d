#if LANLATRA
namespace LanlaTra.WebReference
#else
namespace server_opt.WebReference
#endif
{
  using System;
  using System.Xml.Serialization;
  using System.Web.Services;
  using System.Web.Services.Protocols;

  /// <summary>
  /// Types the web service proxy uses; the Namespace must match the service's XML namespace or SOAP
  /// values will not deserialize.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
  public enum DocType { None, Prihoden, Razhoden }

  /// <summary>
  /// Member names are matched by text in XML, so renaming or removing one breaks values sent by the
  /// service.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
  public enum FbDbType {

    Array,

    BigInt,

    Binary,

    Boolean,

    Char,

    Date,

    Decimal,

    Double,

    Float,

    Guid,

    Integer,

    Numeric,

    SmallInt,

    Text,

    Time,

    TimeStamp,

    VarChar,
  }

  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
  public enum SearchClientMode {

    byID,

    byCode,

    byBulstat,

    byName,
  }

  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
  public enum SearchClientType {

    sctAll,

    sctGroups,

    sctTraders,
  }

  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
  public enum SearchPattern {

    spAny,

    spBeginning,
  }
}
