/*
 * Creates e-commerce provider objects by vendor name from provider DLLs loaded at run time.
 * CreateInstance asks the provider manager, which must be assigned through ProvidersMgr first, for
 * the vendor's record. It loads that record's DLL from the providers directory and finds the class
 * by its full name. The resolved Type is cached by DLL file name, so later calls skip loading. The
 * new object then gets the record's Url and ApiKey. A separate routine reads providers.xml and
 * adds one record per provider element to the same manager.
 */
using System;
using System.CodeDom.Compiler;
using System.Text;
using System.Collections;
using System.Reflection;
using Microsoft.CSharp;
using PelreBex;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Qlmsvc;

namespace QlmServerUtils
{
   public class QlmClassFactory
   {
      /// <summary>
      /// Only tested for null: once the XML has been read, it is non-null and GetProviders does not
      /// parse again. Records go to _providersMgr, not into this table.
      /// </summary>
      static Hashtable _providersHashtable;
      /// <summary>
      /// Maps a DLL file name to the Type resolved from it. A second vendor naming the same DLL
      /// gets the cached Type, even if its record names a different class.
      /// </summary>
      static Hashtable _assemblies = new Hashtable();
      static QlmProvidersMgr _providersMgr;

      /// <summary>
      /// Returns an assembly already loaded in the domain whose full name matches the request
      /// exactly, so a provider DLL loaded from another folder can bind to it. Returning null
      /// leaves the load to fail as normal.
      /// </summary>
      static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
      {
         Assembly[] assemblies = ((AppDomain)sender).GetAssemblies();
         for (int i = 0; i < assemblies.Length; i++)
         {
            if (assemblies[i].FullName == args.Name)
            {
               return assemblies[i];
            }
         }
         return null;
      }
      
      public static ECommerceProvider CreateInstance(string vendor, string providersDir)
      {
         ECommerceProvider returnedObject = null;
         try
         {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += ResolveAssembly;		
      
            string assemblyFilename = string.Empty;
            QlmProvider provider;
            // With no manager assigned, the method returns null without throwing or logging.
            if (_providersMgr != null)         
               provider = _providersMgr.GetProvider(vendor);
            else
               return null;
            if (provider == null)
            {
               throw new QlmException("Cannot Find Provider for : " + vendor);
            }
            Type comClass = null;
            if (_assemblies == null || !_assemblies.ContainsKey(provider.ProviderDll))
            {
               assemblyFilename = Path.Combine(providersDir, provider.ProviderDll);
               // Calls the private GetType overload below, which logs and returns null on any
               // failure rather than throwing.
               comClass = GetType(assemblyFilename, ( provider.ProviderClass));
               if (object.ReferenceEquals(comClass, null))
               {
                  throw new QlmException("Cannot get provider class for: " + provider.ProviderDll);
               }
               if (_assemblies != null)
               {
                  _assemblies[provider.ProviderDll] = comClass;
               }
            }
            else
            {
               comClass = (Type)_assemblies[provider.ProviderDll];
            }            

            if (!object.ReferenceEquals(comClass, null))
            {
               // Needs a public parameterless constructor; without one the exception is logged and
               // rethrown by the outer catch.
               object tmpInstance = Activator.CreateInstance(comClass);
               if (tmpInstance != null)
               {
                  try
                  {
                     // now cast to an ECommerceProvider
                     ECommerceProvider localInterface = (ECommerceProvider)tmpInstance;
                     // The record's Url becomes Config and its ApiKey becomes ServerSettings.
                     localInterface.Config = provider.Url;
                     localInterface.ServerSettings = provider.ApiKey;
                     returnedObject = localInterface;
                  }
                  catch (Exception ex)
                  {
                     // Reached mainly when the class does not implement ECommerceProvider and the
                     // cast fails; the message names the vendor, the DLL path and the class.
                     var errorMessage = new StringBuilder("Cannot create instance of provider Vendor: ");
                     errorMessage.Append(vendor).Append(" Assembly: ").Append(assemblyFilename)
                        .Append(" Error: ").Append(ex.Message).Append(" stack :").Append(ex.StackTrace)
                        .Append(" for interface : ").Append(typeof(ECommerceProvider).Name).Append(" on class : ")
                        .Append(tmpInstance.GetType().Name);
                     throw new QlmException(errorMessage.ToString(), ex);
                  }
               }
               else
               {
                  var internalError = new StringBuilder("Cannot create instance of provider ")
                     .Append(comClass.ToString()).Append(" for interface : ").Append(typeof(ECommerceProvider));
                  throw new QlmException(internalError.ToString());
               }
            }
            else
            {
               throw new QlmException("Cannot create provider type for " + assemblyFilename + " with vendor: " + vendor);
            }

         }

         catch (Exception exMain)
         {
            // Every exception raised in the try block, including the QlmExceptions thrown above,
            // is logged and then passed on. A caller gets an instance only when no step failed.
            TelroNex.WriteException(exMain, 0, "QlmClassFactory");
            // Dotnet bug, have to rethrow same exception
            throw exMain;
         }
         return returnedObject;
      }
      
      
      static void GetProviders(string providersDir)
      {
         try
         {
            if (_providersHashtable == null)
            {
               // Looks in providersDir first and falls back to the application base directory.
               string providersFile = Path.Combine(providersDir, "providers.xml");

               // if not here then try codebase (for iis)
               if (!File.Exists(providersFile))
               {
                  providersFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "providers.xml");
               }
         
               XmlDocument xd = new XmlDocument();
               // Throws if neither file exists or the XML is malformed; the outer catch logs it
               // and no records are added.
               xd.Load(providersFile);
               if (xd.HasChildNodes)
               {                  
                  _providersHashtable = new Hashtable();
                  // The root element must be named providers. Each of its children is one
                  // provider, walked through NextSibling.
                  XmlNode xn = xd.SelectSingleNode("providers");
                  // second node providers contains list
                  xn = xn.FirstChild;
                  while (true)
                  {
                     // vendor, version, file, type and guid are required. If one is missing,
                     // InnerText throws and the outer catch ends the parse, but records already
                     // added stay in the manager.
                     XmlNode count = xn.SelectSingleNode("vendor");
                     XmlNode ver = xn.SelectSingleNode("version");
                     XmlNode file = xn.SelectSingleNode("file");
                     XmlNode type = xn.SelectSingleNode("type");
                     XmlNode guid = xn.SelectSingleNode("guid");
                     XmlNode exportingNode = xn.SelectSingleNode("exporting");

                     // A missing or non-boolean exporting element leaves false. bool.Parse ignores
                     // case and surrounding whitespace, so " TRUE " gives true.
                     bool exporting = false;
                     try
                     {
                        exporting = bool.Parse(exportingNode.InnerText);
                     }
                     catch { }

                     XmlNode nullNode = xn.SelectSingleNode("Null");

                     bool Null = false;
                     try
                     {
                        Null = bool.Parse(nullNode.InnerText);
                     }
                     catch { }

                     // The optional elements config, ServerSettings, ServerKey, ResellerKey and
                     // AuthServiceVendor default to an empty string.
                     string config = string.Empty;
                     XmlNode configNode = xn.SelectSingleNode("config");
                     if (configNode != null)
                     {
                        config = configNode.InnerText;
                     }

                     string settings = string.Empty;
                     XmlNode settingsNode = xn.SelectSingleNode("ServerSettings");
                     if (settingsNode != null)
                     {
                        settings = settingsNode.InnerText;
                     }

                     string serverKey = string.Empty;
                     XmlNode serverKeyNode = xn.SelectSingleNode("ServerKey");
                     if (serverKeyNode != null)
                     {
                        serverKey = serverKeyNode.InnerText;
                     }

					  string resellerkey = string.Empty;
					  XmlNode resellerkeynode = xn.SelectSingleNode("ResellerKey");
					  if (resellerkeynode != null)
					  {
						  resellerkey = resellerkeynode.InnerText;
					  }

					  string authServiceVendor = string.Empty;
					  XmlNode authServiceVendorNode = xn.SelectSingleNode("AuthServiceVendor");
					  if (authServiceVendorNode != null)
					  {
						  authServiceVendor = authServiceVendorNode.InnerText;
					  }

					  // all items created hence add now
					  QlmProvider q = new QlmProvider(count.InnerText, ver.InnerText, file.InnerText,
                        type.InnerText, guid.InnerText, exporting, Null, config, settings, serverKey, resellerkey, authServiceVendor);

                     // add to the list
                     _providersMgr.AddProvider(q);
                     // Assigns and tests in one step, so the loop ends right after the last
                     // provider element.
                     if ((xn = xn.NextSibling) == null)
                     {
                        break;
                     }
                  }
               }
            }
         }
         catch (Exception exMain)
         {
            TelroNex.WriteException(exMain, 0, "QlmClassFactory");
         }
      }

      /// <summary>
      /// Must be set before CreateInstance is used, and before providers are read, since records
      /// are added through it.
      /// </summary>
      public static QlmProvidersMgr ProvidersMgr { get => _providersMgr; set => _providersMgr = value; }

      static Type GetType(string assembly, string className)
      {
         Type getType = null;
         try
         {
            // Assembly.LoadFrom loads from the given path. GetTypes can throw if some types fail
            // to load; that is logged and null is returned.
            Type[] types = Assembly.LoadFrom(assembly).GetTypes();
            for (int i = 0; i < types.Length; i++)
            {
               // The case-insensitive compare uses the namespace-qualified name, so
               // "Shop.Provider" matches a type "shop.provider". The first match wins.
               if (String.Compare(types[i].FullName, className, true) == 0)
               {
                  getType = types[i];
                  break;
               }
            }
         }
         catch (Exception exMain)
         {
            TelroNex.WriteException(exMain, 0, "QlmClassFactory");
         }
         return getType;
      }
   }
}
