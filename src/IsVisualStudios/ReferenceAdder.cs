/*
 * Adds references, folders, files and linked files to a Visual Studio project by driving an
 * automation instance of the IDE over COM. Each public method packs the project path and its own
 * arguments into an object array and passes it to StartSTA. StartSTA starts the IDE, loads the
 * project into a temporary solution, runs the matching worker on a new STA thread and waits for
 * that thread to finish. Each worker registers MessageFilter so that calls the busy IDE rejects
 * are retried, makes the edit, and records a failure in the shared static operationFailed flag.
 * StartSTA then saves the project and quits the IDE, and the public method reads the flag, so
 * calls must not overlap.
 */
using System;
using System.Collections;
using System.Threading;
using System.Xml;
using System.IO;

using EnvDTE;
using EnvDTE80;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using VSLangProj;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Thread = System.Threading.Thread;


namespace IsVisualStudios
{
	// This class is not tread safe.
	public class ReferenceAdder
	{
		/// <summary>
		/// The numeric values, not the declaration order, are what AddFileAsLinkToProj writes,
		/// which is why CopyIfNewer is 2 and CopyAlways is 1.
		/// </summary>
		public enum ECopyToOutput
		{
			DoNotCopy = 0,
			CopyIfNewer = 2,
			CopyAlways = 1
		}
		/// <summary>
		/// StartSTA clears this flag, a worker thread may set it, and the public wrappers read it
		/// only after the worker thread has been joined.
		/// </summary>
		private static bool operationFailed;
		public static Boolean AddReference(string visuaStudioProjectFile, string referenceDll)
		{
			object[] paramValues = new object[2];
			// Index 0 must hold the project path because StartSTA reads it from there, and the
			// worker reads the reference path from index 1.
			paramValues[0] = visuaStudioProjectFile;
			paramValues[1] = referenceDll;
			StartSTA(ProjOperation.AddReference, paramValues);
			return !operationFailed;
		}
		//for adding any new folder
		public static Boolean AddNewFolder(string visuaStudioProjectFile, string sNewFolder)
		{
			object[] paramValues = new object[2];
			paramValues[0] = visuaStudioProjectFile;
			paramValues[1] = sNewFolder;
			// This still reports success when the folder already exists, because the worker only
			// tries to create it when looking it up throws.
			StartSTA(ProjOperation.AddNewFolder, paramValues);
			return !operationFailed;
		}

		//for adding an existing file
		public static Boolean AddExistingFile(string visuaStudioProjectFile, string sFile)
		{
			object[] paramValues = new object[2];
			paramValues[0] = visuaStudioProjectFile;
			paramValues[1] = sFile;
			StartSTA(ProjOperation.AddExistingFile, paramValues);
			return !operationFailed;
		}

		public static Boolean AddLinkToFile(string visuaStudioProjectFile, string folder, string file, ECopyToOutput copy)
		{
			object[] paramValues = new object[4];
			paramValues[0] = visuaStudioProjectFile;
			paramValues[1] = folder;
			paramValues[2] = file;
			// The boxed enum is turned back into ECopyToOutput in the worker by parsing its name.
			paramValues[3] = copy;
			StartSTA(ProjOperation.AddLinkToFile, paramValues);
			return true;
		}

		/// <summary>
		/// Takes the first element named sChildNodeName, moves to its parent and appends a new
		/// empty element of that name there. If no such element exists, it builds a new sNodeToGet
		/// element holding an empty child and appends it to the document root. Either way the
		/// parent is returned.
		/// </summary>
		private static XmlNode GetParentOfElementByTagName(string sNodeToGet, string sChildNodeName,
													XmlDocument xdocProjFile, string sNamespaceName)
		{
			XmlNodeList oNodelistCompType = xdocProjFile.GetElementsByTagName(sChildNodeName);                                          // Get ReferencePath elements
			XmlNode oParentNodeOfChild = null;

			if (oNodelistCompType == null)
			{
				oParentNodeOfChild = CreateElementNode(sNodeToGet, xdocProjFile, sNamespaceName);
			}
			else
			{
				oParentNodeOfChild = oNodelistCompType.Item(0);                                                // Get the first ReferencePath
				if (oParentNodeOfChild != null)
				{
					oParentNodeOfChild = oParentNodeOfChild.ParentNode;                                     // PropertyTroup - Parent of ReferencePath
					XmlNode newchildNode = CreateElementNode(sChildNodeName, xdocProjFile, sNamespaceName);
					oParentNodeOfChild.AppendChild(newchildNode);                                                // Add ReferencePath. to PropertyGroup
				}
				else
				{
					oParentNodeOfChild = CreateElementNode(sNodeToGet, xdocProjFile, sNamespaceName);
					XmlNode xnChildNode = CreateElementNode(sChildNodeName, xdocProjFile, sNamespaceName);
					oParentNodeOfChild.AppendChild(xnChildNode);
					xdocProjFile.DocumentElement.AppendChild(oParentNodeOfChild);                                   // Append as a child to the doc root
				}
			}

			return oParentNodeOfChild;
		}

		private static XmlNode CreateElementNode(string sNodeName, XmlDocument xdoc, string sNameSpace)
		{
			return xdoc.CreateElement(sNodeName, sNameSpace);
		}
		public static void StartSTA(ProjOperation projectOperation, params object[] PathAndOtherParams)
		{
			string visuaStudioProjectFile = PathAndOtherParams[0].ToString();
			operationFailed = false;


			var visualStudioVersion = GetVisualStudioVersion(visuaStudioProjectFile);
			// The ProgID comes from GetVisualStudioVersion, and passing true also allows a
			// non-public constructor.
			EnvDTE80.DTE2 oVSInst = (EnvDTE80.DTE2)Activator.CreateInstance(Type.GetTypeFromProgID(visualStudioVersion, true), true);
			// Creating a solution in the temp directory gives the IDE a solution that AddFromFile
			// can load the project into.
			oVSInst.Solution.Create(Path.GetTempPath(), "Test");
			Project oProj = oVSInst.Solution.AddFromFile(visuaStudioProjectFile, false);
			ArrayList inputParams = new ArrayList();
			inputParams.Add(oProj);
			// The worker receives the whole array, so its own arguments start at index 1.
			inputParams.Add(PathAndOtherParams);
			Thread OTAThread = null;
			switch (projectOperation)
			{
				case ProjOperation.AddReference:
					OTAThread = new Thread(AddRefToProj);
					break;
				case ProjOperation.AddNewFolder:
					OTAThread = new Thread(AddFolderToProj);
					break;
				case ProjOperation.AddExistingFile:
					OTAThread = new Thread(AddExistingFile);
					break;
				case ProjOperation.AddLinkToFile:
					OTAThread = new Thread(AddFileAsLinkToProj);
					break;

				default:
					break;
			}

			// The apartment must be set before Start, because CoRegisterMessageFilter only works
			// on single-threaded apartment threads.
			OTAThread.SetApartmentState(ApartmentState.STA);
			OTAThread.Start(inputParams);
			// Join makes the operation synchronous, so operationFailed is settled before the
			// caller reads it.
			OTAThread.Join();
			// If saving or quitting throws while the IDE is busy, each step is retried once after
			// a two-second wait, and a second failure propagates.
			try
			{
				oProj.Save("");
				oVSInst.Quit();
			}
			catch
			{
				Thread.Sleep(2000);
				oProj.Save("");
				Thread.Sleep(2000);
				oVSInst.Quit();
			}
		}

		/// <summary>
		/// A ToolsVersion of "3.5" gives VisualStudio.DTE.9.0 and a missing attribute gives
		/// VisualStudio.DTE.8.0. Any other value, a missing Project element or a load error falls
		/// through to the version-independent VisualStudio.DTE.
		/// </summary>
		private static string GetVisualStudioVersion(string sProjectPath)
		{
			try
			{
				XmlDocument pdoc = new XmlDocument();
				pdoc.Load(sProjectPath);
				XmlNodeList nodelist = pdoc.GetElementsByTagName("Project");
				if (nodelist != null && nodelist.Count > 0)
				{
					XmlNode node = nodelist[0];
					if (node != null)
					{
						XmlAttribute attr = node.Attributes["ToolsVersion"];
						if (attr == null)
							return "VisualStudio.DTE.8.0";
						else if (attr.Value == "3.5")
							return "VisualStudio.DTE.9.0";
					}

				}
			}
			catch
			{ }
			return "VisualStudio.DTE";
		}


		/// <summary>
		/// Method to add refence to the visualstudio project in STA apartment state
		/// </summary>
		/// <param name="inputParams"></param>
		private static void AddRefToProj(object inputParams)
		{
			ArrayList oInputParams = inputParams as ArrayList;
			Project oProj = oInputParams[0] as Project;
			object[] PathAndOtherParams = oInputParams[1] as object[];
			using (new MessageFilter())
			{
				// References lives on the VSLangProj view of the project, which is reached through
				// Project.Object.
				VSLangProj.VSProject vsPrj = oProj.Object as VSLangProj.VSProject;
				try
				{
					vsPrj.References.Add(PathAndOtherParams[1].ToString());
				}
				catch
				{
					operationFailed = true;
				}
			}
		}

		/// <summary>
		/// Method to add new folder to the visualstudio project in STA apartment state
		/// </summary>
		/// <param name="inputParams"></param>
		private static void AddFolderToProj(object inputParams)
		{
			ArrayList intputParams = inputParams as ArrayList;
			Project oProj = intputParams[0] as Project;
			string folder = (intputParams[1] as object[])[1].ToString();
			using (new MessageFilter())
			{
				try
				{
					// Item throws when no item with that name exists, and that exception is the
					// signal to create the folder.
					oProj.ProjectItems.Item(folder);
				}
				catch
				{
					try
					{
						oProj.ProjectItems.AddFolder(folder, "{6BB5F8EF-4483-11D3-8BCF-00C04F8EC28C}");
					}
					catch
					{
						operationFailed = true;
					}
				}
			}

		}

		private static void AddExistingFile(object inputParams)
		{
			ArrayList intputParams = inputParams as ArrayList;
			Project oProj = intputParams[0] as Project;
			string file = (intputParams[1] as object[])[1].ToString();
			using (new MessageFilter())
			{
				try
				{
					// AddFromFileCopy copies the file into the project directory instead of
					// referencing it in place.
					oProj.ProjectItems.AddFromFileCopy(file);
				}
				catch (Exception ex)
				{
					operationFailed = true;
				}
			}
		}

		private static void AddFileAsLinkToProj(object inputParams)
		{
			ArrayList intputParams = inputParams as ArrayList;
			Project oProj = intputParams[0] as Project;
			object[] pathAndOtherParams = intputParams[1] as object[];
			string folder = pathAndOtherParams[1].ToString();
			string file = pathAndOtherParams[2].ToString();

			// The name from ToString, such as "CopyIfNewer", is parsed back into the enum value.
			ECopyToOutput copy = (ECopyToOutput)Enum.Parse(typeof(ECopyToOutput), pathAndOtherParams[3].ToString());

			using (new MessageFilter())
			{
				ProjectItem folderItem = null;

				try
				{
					// An existing folder is reused, and a missing one is created the same way
					// AddFolderToProj does it.
					folderItem = oProj.ProjectItems.Item(folder);
				}
				catch
				{
					folderItem = oProj.ProjectItems.AddFolder(folder, "{6BB5F8EF-4483-11D3-8BCF-00C04F8EC28C}");
				}

				ProjectItem fileItem = null;
				try
				{
					// The file is looked up by its bare name, so C:\libs\a.cs is found as a.cs. If
					// it is missing, AddFromFile adds it from its original location without
					// copying it.
					fileItem = folderItem.ProjectItems.Item(Path.GetFileName(file));
				}
				catch
				{
					fileItem = folderItem.ProjectItems.AddFromFile(file);
				}
				// The ECopyToOutput values 0 to 2 are written straight through as the
				// CopyToOutputDirectory property value, so the enum numbering must not change.
				fileItem.Properties.Item("CopyToOutputDirectory").Value = (int)copy;
			}
		}
	}

	/// <summary>
	/// Class containing the IOleMessageFilter
	/// thread error-handling functions.
	/// </summary>
	public class MessageFilter : MarshalByRefObject, IDisposable, IOleMessageFilter
	{
		#region IDisposable Members
		/// <summary>
		/// Restores the filter that was registered before this one, so each using block in the
		/// workers limits the filter to its own COM calls.
		/// </summary>
		public void Dispose()
		{
			// Done with the filter, unhook it from the framework.
			IOleMessageFilter tmp = null; CoRegisterMessageFilter(oldMessageFilter, out tmp);
			GC.SuppressFinalize(this);
		}
		#endregion

		[DllImport("ole32.dll")]
		private static extern int CoRegisterMessageFilter(IOleMessageFilter newFilter, out IOleMessageFilter oldFilter);
		// Start the filter.
		public MessageFilter() { CoRegisterMessageFilter(this, out oldMessageFilter); }
		/// <summary>
		/// These values are fixed by the COM message filter protocol.
		/// </summary>
		const int SERVERCALL_ISHANDLED = 0;
		const int PENDINGMSG_WAITDEFPROCESS = 2;
		const int SERVERCALL_RETRYLATER = 2;
		IOleMessageFilter oldMessageFilter;
		//
		// IMessageFilter implementation
		//
		int IOleMessageFilter.HandleInComingCall(int dwCallType,
						 IntPtr threadIdCaller, int dwTickCount, IntPtr lpInterfaceInfo)
		{ return SERVERCALL_ISHANDLED; }
		/// <summary>
		/// When the IDE answers with retry later, returning 150 makes COM retry the call after 150
		/// ms. Returning -1 cancels the call, so the caller gets an exception.
		/// </summary>
		int IOleMessageFilter.RetryRejectedCall(
		   IntPtr threadIDCallee, int dwTickCount, int dwRejectType)
		    {
		    if (dwRejectType == SERVERCALL_RETRYLATER) { return 150; }
		    return -1;
		}
		/// <summary>
		/// Lets pending messages get default processing while an outgoing call waits.
		/// </summary>
		int IOleMessageFilter.MessagePending(
		   IntPtr threadIDCallee, int dwTickCount, int dwPendingType)
		    { return PENDINGMSG_WAITDEFPROCESS; }
	}
}
