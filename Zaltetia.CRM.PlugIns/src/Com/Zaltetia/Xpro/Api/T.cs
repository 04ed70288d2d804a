using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{
/// <summary>
/// The Base Class TBoolean.
/// </summary>
[SoapType("TBoolean", "http://apiservice.xpro.zaltetia.com")]
[ComVisible(true)]
public class TBoolean
{
	/// <summary>
	/// constant false.
	/// </summary>
	[ComVisible(true)]
	public static TBoolean FALSE = new TBoolean(false);

	/// <summary>
	/// constant true.
	/// </summary>
	[ComVisible(true)]
	public static TBoolean TRUE = new TBoolean(true);

	/// <summary>
	/// The class field value.
	/// </summary>
	[ComVisible(true)]
	public bool value;

	/// <summary>
	/// Instance TBoolean.
	/// 
	/// param b The b.
	/// </summary>
	/// <param name="b"></param>
	public TBoolean(bool b) {
		// The shared TRUE and FALSE instances are public, mutable static fields, so writing to
		// their value changes them for every user.
		value=b;
	}

	/// <summary>
	/// Instance TBoolean.
	/// </summary>
	public TBoolean() {
	}
}

/// <summary>
/// The Base Class TInteger.
/// </summary>
[SoapType("TInteger", "http://apiservice.xpro.zaltetia.com")]
[ComVisible(true)]
public class TInteger
{
	/// <summary>
	/// The class field value.
	/// </summary>
	[ComVisible(true)]

	public int value;

	/// <summary>
	/// Instance TInteger.
	/// 
	/// param i The i.
	/// </summary>
	/// <param name="i"></param>
	public TInteger(int i) {
		// These wrappers use reference types so that a null can stand for "no value" in SOAP
		// calls, which a bare int cannot do.
		value=i;
	}

	/// <summary>
	/// Instance TInteger.
	/// </summary>
	public TInteger() {
	}
}

/// <summary>
/// The Base Class TDouble.
/// </summary>
[SoapType("TDouble", "http://apiservice.xpro.zaltetia.com")]
[ComVisible(true)]
public class TDouble
{
	/// <summary>
	/// The class field value.
	/// </summary>
	[ComVisible(true)]

	public double value;

	/// <summary>
	/// Instance TDouble.
	/// 
	/// param d The d.
	/// </summary>
	/// <param name="d"></param>
	public TDouble(double d) {
		// The parameterless constructor leaves value at 0.0; the serializer needs it to build an
		// instance before setting the field.
		value=d;
	}

	/// <summary>
	/// Instance TDouble.
	/// </summary>
	public TDouble() {
	}
}

/// <summary>
/// The Base Class TDate.
/// </summary>
[SoapType("TDate", "http://apiservice.xpro.zaltetia.com")]
[ComVisible(true)]
public class TDate
{
	/// <summary>
	/// The class field value.
	/// </summary>
	[ComVisible(true)]

	[SoapElement(DataType="date")]
	public DateTime value;

	/// <summary>
	/// Instance TDate.
	/// 
	/// param v The v.
	/// </summary>
	/// <param name="v"></param>
	public TDate(DateTime v) {
		// The "date" data type sends only the date part, so the time of day is lost on the wire.
		value=v;
	}

	/// <summary>
	/// Instance TDate.
	/// </summary>
	public TDate() {
	}
}

/// <summary>
/// The Base Class TTime.
/// </summary>
[SoapType("TTime", "http://apiservice.xpro.zaltetia.com")]

[ComVisible(true)]
public class TTime
{
	/// <summary>
	/// The class field value.
	/// </summary>
	[SoapElement(DataType="time")]
	[ComVisible(true)]

	public DateTime value;

	/// <summary>
	/// Instance TTime.
	/// 
	/// param v The v.
	/// </summary>
	/// <param name="v"></param>
	public TTime(DateTime v) {
		// The "time" data type sends only the time of day, so the date part of value is not
		// carried.
		value=v;
	}

	/// <summary>
	/// Instance TTime.
	/// </summary>
	public TTime() {
	}
}

/// <summary>
/// The Base Class TDatetime.
/// </summary>
[SoapType("TDatetime", "http://apiservice.xpro.zaltetia.com")]

[ComVisible(true)]
public class TDatetime
{
	/// <summary>
	/// The class field value.
	/// </summary>
	[ComVisible(true)]

	public DateTime value;

	/// <summary>
	/// Instance TDatetime.
	/// 
	/// param v The v.
	/// </summary>
	/// <param name="v"></param>
	public TDatetime(DateTime v) {
		// With no SoapElement data type set, the full date and time go through the default
		// DateTime mapping.
		value=v;
	}

	/// <summary>
	/// Instance TDatetime.
	/// </summary>
	public TDatetime() {
	}
}
}
