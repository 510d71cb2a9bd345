/*
 * Turns objects into files or streams and back in one of three formats: BinaryFormatter,
 * SoapFormatter or XmlSerializer. The public SerializeObj and DeSerializeObj overloads map a
 * SerializationMethod onto a format and pass the work to private pairs, one pair per format. In
 * each pair, the file-path method opens a FileStream and calls its stream twin. Binary and SOAP
 * reads go through TypeBinder, which admits only the requested type and the types reachable
 * through its fields. SignedSerializer keeps one RSA key, wraps XmlSerializer output in an
 * enveloped XML digital signature, and checks that signature before deserializing.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using System.Security.Policy;


namespace org.fentetix.lorretix.bdtm.utilities
{
	/// <summary>
	/// Only three formats stand behind these names, chosen by the switches in Serializer: the first
	/// five values give binary, AsSOAPMsg and MakePortable give SOAP, and AsXML and
	/// SentToXMLWebService give XML.
	/// </summary>
	public enum SerializationMethod
	{
		Default,
		AsBinary,
		RetainAssemblyInfo,
		RetainPrivateMembers,
		SmallestFootprint,
		AsXML,
		/// <summary>
		/// Shares AsXML's underlying value, so it reaches the AsXML case without a label of its
		/// own; listing both labels in one switch would not compile.
		/// </summary>
		XML = AsXML,
		SentToXMLWebService,
		AsSOAPMsg,
		MakePortable
	}


	public class Serializer
	{

		/// <summary>
		/// Every member is static, and the private constructor keeps the class from being
		/// instantiated.
		/// </summary>
		private Serializer()
		{}

		public static void SerializeObj(Object obj,String destination)
		{
			SerializeObj(obj,destination,SerializationMethod.Default);
		}

		public static void SerializeObj(Object obj,Stream destinationStream)
		{
			SerializeObj(obj,destinationStream,SerializationMethod.Default);
		}


		/// <summary>
		/// Creates or overwrites the file at destination. A method value outside the enum's named
		/// members matches no case and writes nothing.
		/// </summary>
		public static void SerializeObj(Object obj,String destination,SerializationMethod method)
		{
			switch(method)
			{
				case SerializationMethod.Default:
				case SerializationMethod.RetainAssemblyInfo:
				case SerializationMethod.RetainPrivateMembers:
				case SerializationMethod.SmallestFootprint:
				case SerializationMethod.AsBinary:
				{
					BinarySerializeObj(obj,destination);
					break;
				}
				case SerializationMethod.AsSOAPMsg:
				case SerializationMethod.MakePortable:
				{
					SoapSerializeObj(obj,destination);
					break;
				}
				case SerializationMethod.SentToXMLWebService:
				case SerializationMethod.AsXML:
				{
					XmlSerializeObj(obj,destination);
					break;
				}
			}
		}

		public static void SerializeObj(Object obj,Stream destinationStream,SerializationMethod method)
		{
			switch(method)
			{
				case SerializationMethod.Default:
				case SerializationMethod.RetainAssemblyInfo:
				case SerializationMethod.RetainPrivateMembers:
				case SerializationMethod.SmallestFootprint:
				case SerializationMethod.AsBinary:
				{
					BinarySerializeObj(obj,destinationStream);
					break;
				}
				case SerializationMethod.AsSOAPMsg:
				case SerializationMethod.MakePortable:
				{
					SoapSerializeObj(obj,destinationStream);
					break;
				}
				case SerializationMethod.SentToXMLWebService:
				case SerializationMethod.AsXML:
				{
					XmlSerializeObj(obj,destinationStream);
					break;
				}
			}
		}

		public static Object DeSerializeObj(String source,Type type)
		{
			return DeSerializeObj(source,type,SerializationMethod.Default);
		}

		public static Object DeSerializeObj(Stream sourceStream,Type type)
		{
			return DeSerializeObj(sourceStream, type, SerializationMethod.Default);
		}

		/// <summary>
		/// A method value outside the named members matches no case, so null is returned without
		/// opening the file. The type argument limits which types binary and SOAP data may contain,
		/// and tells XmlSerializer what root type to build.
		/// </summary>
		public static Object DeSerializeObj(String source,Type type,SerializationMethod method)
		{
			Object retObj = null;
			switch(method)
			{
				case SerializationMethod.Default:
				case SerializationMethod.RetainAssemblyInfo:
				case SerializationMethod.RetainPrivateMembers:
				case SerializationMethod.SmallestFootprint:
				case SerializationMethod.AsBinary:
				{
					retObj = BinaryDeSerializeObj(source,type);
					break;
				}
				case SerializationMethod.AsSOAPMsg:
				case SerializationMethod.MakePortable:
				{
					retObj = SoapDeSerializeObj(source,type);
					break;
				}
				case SerializationMethod.SentToXMLWebService:
				case SerializationMethod.AsXML:
				{
					retObj = XmlDeSerializeObj(source,type);
					break;
				}
			}
			return retObj;
		}

		public static Object DeSerializeObj(Stream sourceStream, Type type, SerializationMethod method)
		{
			Object retObj = null;
			switch(method)
			{
				case SerializationMethod.Default:
				case SerializationMethod.RetainAssemblyInfo:
				case SerializationMethod.RetainPrivateMembers:
				case SerializationMethod.SmallestFootprint:
				case SerializationMethod.AsBinary:
				{
					retObj = BinaryDeSerializeObj(sourceStream,type);
					break;
				}
				case SerializationMethod.AsSOAPMsg:
				case SerializationMethod.MakePortable:
				{
					retObj = SoapDeSerializeObj(sourceStream,type);
					break;
				}
				case SerializationMethod.SentToXMLWebService:
				case SerializationMethod.AsXML:
				{
					retObj = XmlDeSerializeObj(sourceStream,type);
					break;
				}
			}
			return retObj;
		}

		private static void BinarySerializeObj(Object obj,String destination)
		{
			//write the object to the given file
			Stream destinationStream = new FileStream(destination,FileMode.Create,
			                                          FileAccess.Write,FileShare.None);
			// The finally block closes the file even when the formatter throws.
			try
			{
				BinarySerializeObj(obj,destinationStream);
			}
			finally
			{
				destinationStream.Close();
			}
		}


		private static void BinarySerializeObj(Object obj,Stream destinationStream)
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize(destinationStream,obj);
		}

		private static Object BinaryDeSerializeObj(String source,Type type)
		{
			Stream destinationStream = new FileStream(source,FileMode.Open, 
			                                          FileAccess.Read,FileShare.None);
			try
			{
				return BinaryDeSerializeObj(destinationStream,type);
			}
			finally
			{
				destinationStream.Close();
			}
		}

		private static Object BinaryDeSerializeObj(Stream sourceStream,Type type)
		{
			Object retObj = null;
			BinaryFormatter bf = new BinaryFormatter();
			// With the binder set, every type named in the stream passes through
			// TypeBinder.BindToType, so data naming a type outside the allowed set throws
			// SerializationException instead of being instantiated.
			bf.Binder = new TypeBinder(type);
			retObj = bf.Deserialize(sourceStream);
			return retObj;
		}


		private static void XmlSerializeObj(Object obj,String destination)
		{
			//write the object to the given file
			Stream destinationStream = new FileStream(destination,FileMode.Create,
				FileAccess.Write,FileShare.None);
			try
			{
				XmlSerializeObj(obj,destinationStream);
			}
			finally
			{
				destinationStream.Close();
			}
		}


		private static void XmlSerializeObj(Object obj,Stream destinationStream)
		{
			// The serializer is built from the runtime type of obj, not a declared type, so the
			// root element follows the object's actual class; a null obj throws here.
			XmlSerializer xs =  new XmlSerializer(obj.GetType());
			xs.Serialize(destinationStream, obj);						
		}

		private static Object XmlDeSerializeObj(String source,Type type)
		{
			Stream destinationStream = new FileStream(source,FileMode.Open, 
				FileAccess.Read,FileShare.None);
			try
			{
				return XmlDeSerializeObj(destinationStream,type);
			}
			finally
			{
				destinationStream.Close();
			}
		}

		private static Object XmlDeSerializeObj(Stream sourceStream, Type type)
		{
			Object retObj = null;
			// No binder is used here, because XmlSerializer builds objects from the type passed in
			// rather than from type names found in the data.
			XmlSerializer xs =  new XmlSerializer(type);
			retObj = xs.Deserialize(sourceStream);						
			return retObj;
		}


		private static void SoapSerializeObj(Object obj,String destination)
		{
			//get the serializer
			SoapFormatter sf = new SoapFormatter();
			//write the object to the given file
			Stream destinationStream = new FileStream(destination,FileMode.Create,
				FileAccess.Write,FileShare.None);
			try
			{
				SoapSerializeObj(obj,destinationStream);
			}
			finally
			{
				destinationStream.Close();
			}
		}



		private static void SoapSerializeObj(Object obj,Stream destinationStream)
		{
			//get the serializer
			SoapFormatter sf = new SoapFormatter();
			sf.Serialize(destinationStream,obj);
		}


		private static Object SoapDeSerializeObj(String source,Type type)
		{
			Object retObj = null;
			//get the serializer
			SoapFormatter sf = new SoapFormatter();
			//read the file		
			Stream sourceStream = new FileStream(source,FileMode.Open, 
				FileAccess.Read,FileShare.None);
			try
			{
				retObj = SoapDeSerializeObj(sourceStream,type);
			}
			finally
			{
				sourceStream.Close();
			}
			return retObj;
		}

		private static Object SoapDeSerializeObj(Stream sourceStream,Type type)
		{
			Object retObj = null;
			//get the serializer
			SoapFormatter sf = new SoapFormatter();
			// Uses the same allow-list as the binary path, since SoapFormatter also reads type
			// names from the data.
			sf.Binder = new TypeBinder(type);
			retObj = sf.Deserialize(sourceStream);						
			return retObj;
		}

		/// <summary>
		/// Binds only the type asked for and the types its fields hold, so data naming any other type is refused.
		/// </summary>
		private class TypeBinder : SerializationBinder
		{
			/// <summary>
			/// Keyed by Type and used only for membership. The key check in Allow also stops
			/// recursion when a type refers back to itself, such as a node class with a field of
			/// its own type.
			/// </summary>
			private Hashtable myAllowedTypes = new Hashtable();

			public TypeBinder(Type type)
			{
				Allow(type);
			}

			/// <summary>
			/// Walks the type graph: array element types, generic arguments, and the declared
			/// instance fields, public and private, of the type and each base class. Only declared
			/// field types are added, so a field declared as object admits System.Object but not a
			/// subclass the data places there. Example: requesting Order whose only field is Line[]
			/// adds Order, Line[] and Line, then Line's own field types.
			/// </summary>
			private void Allow(Type type)
			{
				if(type == null || myAllowedTypes.ContainsKey(type))
					return;
				myAllowedTypes[type] = type;
				if(type.HasElementType)
					Allow(type.GetElementType());
				foreach(Type argument in type.GetGenericArguments())
					Allow(argument);
				for(Type t = type; t != null; t = t.BaseType)
				{
					// DeclaredOnly together with the base-type loop reaches private fields of base
					// classes, which one GetFields call on the derived type would not return.
					foreach(FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						Allow(field.FieldType);
				}
			}

			public override Type BindToType(string assemblyName, string typeName)
			{
				// The name from the stream is resolved before the check, so a name that cannot be
				// resolved in this process is refused the same way as an unlisted type.
				Type type = Type.GetType(typeName + ", " + assemblyName);
				if(type == null || !myAllowedTypes.ContainsKey(type))
					throw new SerializationException("The data holds the type " + typeName + ", which was not asked for.");
				return type;
			}
		}
	}

	public class SignedSerializer
	{
		/// <summary>
		/// RSA.Create generates a fresh key pair, so without setRSAKeyFromXMLString this instance
		/// signs with a key no other instance holds; a reader then needs PublicKey from this same
		/// instance.
		/// </summary>
		private RSA rsa = System.Security.Cryptography.RSA.Create(); 

		public SignedSerializer(){}

		/// <summary>
		/// Takes the XML key format that RSA.ToXmlString writes. A public-only key is enough for
		/// verifying, but signing needs the private parameters.
		/// </summary>
		public void setRSAKeyFromXMLString(String key)
		{
			rsa.FromXmlString(key);
		}

		public String PublicKey{
			get
			{
				return rsa.ToXmlString(false);
			}
		}

		/// <summary>
		/// Releases the current key and generates a new pair, so later signatures no longer verify
		/// against the old PublicKey.
		/// </summary>
		public void clear()
		{
			rsa.Clear();
			rsa = System.Security.Cryptography.RSA.Create(); 
		}

		/// <summary>
		/// Returns false rather than throwing when the document has no Signature element. Indexing
		/// the empty node list yields null, LoadXml(null) throws, and the catch turns that into
		/// false. Only the first Signature element in the XMLDSig namespace is checked.
		/// </summary>
		private Boolean VerifyXmlDocument(XmlDocument doc)
		{
			SignedXml signedXml = new SignedXml(doc);
			try
			{
				//get the signature section
				XmlNode nodeList = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
				signedXml.LoadXml((XmlElement)nodeList);
			}
			catch
			{
				return false;
			}
			// CheckSignature recomputes the reference digest over the document and verifies the
			// signature with rsa, so any change to the signed content after signing makes this
			// false.
			return signedXml.CheckSignature(rsa);
		}

		public void SignedSerializeObj(Object obj, String destination)
		{
			XmlDocument xmlDoc = new XmlDocument();
			XmlSerializer xs =  new XmlSerializer(obj.GetType());
			// The object is serialized through memory and reloaded as an XmlDocument, because
			// SignedXml works on a DOM rather than a stream.
			Stream s = new MemoryStream();
			try
			{
				xs.Serialize(s, obj);			
				// Rewinds after writing; without this, Load would start at the end of the stream
				// and find no root element.
				s.Seek(0, SeekOrigin.Begin);		
				xmlDoc.Load(s);				
			}
			finally
			{
				s.Close();
			}
			

			SignedXml signedXml = new SignedXml(xmlDoc);	
			signedXml.SigningKey = rsa;
			signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigCanonicalizationUrl;
			// An empty URI references the whole document. The enveloped-signature transform leaves
			// the Signature element out of the digest, which lets the signature sit inside the
			// element it covers.
			Reference reference = new Reference("");				
			reference.AddTransform(new XmlDsigEnvelopedSignatureTransform(false));
			signedXml.AddReference(reference);
			signedXml.ComputeSignature();

			XmlElement xmlDigitalSignature = signedXml.GetXml();
			// The signature is appended only after ComputeSignature, so it is not part of the
			// content it digests.
			xmlDoc.DocumentElement.AppendChild(xmlDigitalSignature);

			XmlTextWriter xtw = new XmlTextWriter(destination, System.Text.Encoding.Default);
			try
			{
				xmlDoc.Save(xtw);				
			}
			finally
			{
				xtw.Close();
			}

		}

		public Object SignedDeSerializeObj(String source, Type type)
		{
			Object retObj = null;
			XmlSerializer xs =  new XmlSerializer(type);
			XmlDocument xmlDoc = new XmlDocument();
			XmlTextReader xtr = new XmlTextReader(source);
			// Clearing the resolver stops the reader from fetching external DTDs or entities named
			// in the file.
			xtr.XmlResolver = null;
			try
			{
				xmlDoc.Load(xtr);
			}
			finally
			{
				xtr.Close();
			}
			// Deserialization happens only after the signature check passes; a failed check throws
			// SecurityException naming the file.
			if(!this.VerifyXmlDocument(xmlDoc))
			{
				throw new SecurityException(String.Format("File {0} failed signature check.", source));
			}

			Stream s = new MemoryStream();
			// The verified DOM, still carrying its Signature child, is written back to memory for
			// XmlSerializer, which skips elements it does not map instead of failing.
			xmlDoc.Save(s);
			s.Seek(0, SeekOrigin.Begin);		
			try
			{
				retObj = xs.Deserialize(s);						
			}
			finally
			{
				s.Close();
			}
			return retObj;
		}


		/// <summary>
		/// Follows the same steps as the path overload but reads from the caller's stream, and its
		/// exception message does not name a source.
		/// </summary>
		public Object SignedDeSerializeObj(Stream sourceStream, Type type)
		{
			Object retObj = null;
			XmlSerializer xs =  new XmlSerializer(type);
			XmlDocument xmlDoc = new XmlDocument();
			XmlTextReader xtr = new XmlTextReader(sourceStream);
			xtr.XmlResolver = null;
			try
			{
				xmlDoc.Load(xtr);
			}
			finally
			{
				xtr.Close();
			}
			if(!this.VerifyXmlDocument(xmlDoc))
			{
				throw new SecurityException(String.Format("Failed signature check."));
			}

			Stream s = new System.IO.MemoryStream();
			xmlDoc.Save(s);
			s.Seek(0, System.IO.SeekOrigin.Begin);		
			try
			{
				retObj = xs.Deserialize(s);						
			}
			finally
			{
				s.Close();
			}
			return retObj;
		}	

	}
}
