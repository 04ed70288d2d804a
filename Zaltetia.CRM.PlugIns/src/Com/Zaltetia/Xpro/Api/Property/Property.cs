/*
 * Declares the COM-visible Property business object, a named entry whose value is read and updated
 * as an internal string, plus a PropertyFormatter that turns an ApprovalPropertyValue into such a
 * string and parses a Property back into one.
 */
using System;
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.List;
namespace Com.Zaltetia.Xpro.Api.Property
{
	[ComVisible(true)]public interface Property:BusinessObject
	{
		[ComVisible(true)]System.String  GetName();
		
		[ComVisible(true)]System.String  GetInternalValue();
		
		[ComVisible(true)]void  UpdateInternalValue(System.String value);
		
		[ComVisible(true)]PropertyFormatter  getFormatter();
	}
	[ComVisible(true)]public enum PropertyAttribute
	{
		[ComVisible(true)]VALUE = 1
	}
	[ComVisible(true)]public interface PropertyFormatter
	{
		[ComVisible(true)]System.String  createApprovalPropertyValue(ApprovalPropertyValue value);
		
		[ComVisible(true)]ApprovalPropertyValue  parseApprovalPropertyValue(Property property);
	}
}
