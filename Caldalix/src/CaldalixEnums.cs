/*
 * Plain enumerations shared across the library: access modifiers, date and number kinds, search
 * comparison operators, helper categories, and cipher and password-hash choices, with no behavior
 * attached to any of them.
 */
using System;
using System.Windows.Forms;

namespace Caldalix
{
    public enum AccessModifier
    {
        am_none,
        am_public,
        am_private,
        am_protected
    }

	public enum DateTimeType
	{
		Date,
		DateTime,
		Time
	};


    public enum SearchOp
    {
        equals,
        notequals,
        lessThan,
        greaterThan,
        greaterEqual,
        lessEqual,
        isNull,
        startsWith
    }

	public enum NumberType
	{
		Integer,
		Double
	};

	public enum HelperType
	{
		Data,
		UI,
		Widget
	}

    public enum PKCryptServiceProvider
    {
        RC2,
        RC4,
        DES,
        Rijndael,
        TripleDES
    }
	 
	public enum PKCryptPasswordHashAlgorithm
	{
		MD5,
		SHA1,
		Unencoded
	}
}
