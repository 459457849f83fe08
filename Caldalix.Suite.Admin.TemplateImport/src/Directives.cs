/*
 * Describes where templates are taken from: a local folder or a web address, each carrying two
 * include flags. Equality compares runtime type and every field, and hash codes combine the same
 * fields, so equal directives can be used as keys in hashed collections. FindResult pairs a list
 * of found templates with the error messages produced while finding them.
 */
using System;
using System.Collections;
using NullableTypes;
using C = Caldalix.ZenvitiaUtil;

namespace Caldalix.Suite.Admin.TemplateImport
{

	public abstract class Directive
	{
		public readonly bool IncludeECounsel;
		public readonly bool IncludeSecretariat;
		
		public Directive(bool includeECounsel, bool includeSecretariat)
		{
			IncludeECounsel = includeECounsel; 
			IncludeSecretariat = includeSecretariat;
		}
		
		public override bool Equals (object obj)
		{
			// The exact type check means a FolderDirective never equals a WebDirective, even when
			// both flags match.
			if (obj == null || GetType() != obj.GetType())
				return false;
			
			Directive then = (Directive) obj;
			return this.IncludeECounsel == then.IncludeECounsel && this.IncludeSecretariat == then.IncludeSecretariat;
		}
		public override int GetHashCode ()
		{
			// XOR of two bool hashes means (true, true) and (false, false) hash alike; only
			// equality distinguishes them.
			return IncludeECounsel.GetHashCode() ^ IncludeSecretariat.GetHashCode();
		}
		
		
		
	}
	public class FindResult
	{
		public readonly IList Templates;
		public readonly string[] Errors;
		
		public FindResult(IList templates, string[] errors)
		{
			Templates = templates;
			Errors = errors;
		}
	}
	public class FolderDirective : Directive
	{
		public readonly string Folder;
		
		public FolderDirective (bool includeECounsel, bool includeSecretariat, string folder) : base (includeECounsel, includeSecretariat)
		{
			Folder = folder;
		}
		public override bool Equals (object obj)
		{
			if (!base.Equals (obj))
				return false;
			
			FolderDirective fd = obj as FolderDirective;
			if (fd == null)
				return false;
			
			return this.Folder == fd.Folder;
		}
		
		/// <summary>
		/// Folder must be non-null here, because its own GetHashCode is called, while Equals
		/// compares with == and tolerates nulls.
		/// </summary>
		public override int GetHashCode() { return base.GetHashCode () ^ Folder.GetHashCode(); }
	}
	public class WebDirective : Directive
	{
		public readonly string Address;
		public readonly string ProxyServerAddress;
		public readonly int ProxyServerPort;
		
		public WebDirective (bool includeECounsel, bool includeSecretariat, string address, string proxyServerAddress, string proxyServerPort) : base (includeECounsel, includeSecretariat)
		{
			if (C.EmptyStringToNull(address) != null && !address.EndsWith("/"))
				address = address+"/";
			Address = address;
			ProxyServerAddress = proxyServerAddress;
			// With no port text the port stays 0; non-numeric text makes Int32.Parse throw.
			if (C.EmptyStringToNull(proxyServerPort) != null)
				ProxyServerPort = Int32.Parse(proxyServerPort);
		}
		public override bool Equals (object obj)
		{
			if (!base.Equals (obj))
				return false;
			
			WebDirective wd = obj as WebDirective;
			if (wd == null)
				return false;
			
			// Addresses are compared after the constructor's slash normalization, so "x" and "x/"
			// produce equal directives.
			return this.Address == wd.Address && this.ProxyServerAddress == wd.ProxyServerAddress && this.ProxyServerPort == wd.ProxyServerPort;
		}
		
		/// <summary>
		/// Throws if Address is null.
		/// </summary>
		public override int GetHashCode() { return base.GetHashCode () ^ Address.GetHashCode() ^ (ProxyServerAddress == null ? 0 : ProxyServerAddress.GetHashCode()) ^ ProxyServerPort.GetHashCode(); }
	}
}
