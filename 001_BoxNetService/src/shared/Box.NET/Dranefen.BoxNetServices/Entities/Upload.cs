/*
 * Maps an XML upload response into objects: a root "response" element holds a "files" element, and
 * each repeated "file" child becomes an UploadedFile whose attributes fill its fields.
 * UploadFinishedEventArgs carries one parsed response to event handlers; it is set at construction
 * and read-only afterwards.
 */
using System;
using System.Xml.Serialization;

namespace Dranefen.BoxNetServices
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "It is instantiated by .NET Infrastructure when response is deserialized")]
	[Serializable]
	public class UploadedFile
	{
		/// <summary>
		/// Attributes are matched by bare name, so the XML must carry file_name and its siblings
		/// without a namespace prefix.
		/// </summary>
		[XmlAttribute("file_name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string FileName;

		[XmlAttribute("id", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int Id;

		[XmlAttribute("folder_id", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int FolderId;

		/// <summary>
		/// Shared is an int, so the attribute text must parse as an integer or deserialization
		/// fails.
		/// </summary>
		[XmlAttribute("shared", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int Shared;

		[XmlAttribute("public_name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string PublicName;

		/// <summary>
		/// When the error attribute is absent, Error keeps its default of null.
		/// </summary>
		[XmlAttribute("error", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Error;
	}

	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "It is instantiated by .NET Infrastructure when response is deserialized")]
	[Serializable]
	public class UploadedFiles
	{
		/// <summary>
		/// XmlElement on an array means each "file" element sits directly under "files", with no
		/// extra wrapper element around the items.
		/// </summary>
		[System.Xml.Serialization.XmlElement("file", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public UploadedFile[] Files;
	}

	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "It is instantiated by .NET Infrastructure when response is deserialized")]
	[Serializable]
	[XmlRoot("response", Namespace = "", IsNullable = false)]
	public class UploadedFilesResponse : ResponseBase
	{
		[XmlElement("files", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public UploadedFiles FilesContainer;
	}

	public class UploadFinishedEventArgs : EventArgs
	{
		UploadedFilesResponse uploadResponse;

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UploadFinishedEventArgs(UploadedFilesResponse uploadResult)
		{
			// The setter is private, so the constructor is the only place the result is assigned.
			UploadResult = uploadResult;
		}

		public UploadedFilesResponse UploadResult
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return uploadResponse; }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			private set { uploadResponse = value; }
		}
	}
}
