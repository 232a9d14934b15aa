/*
 * Signs a file on disk with Authenticode through the Windows Mssign32 API, taking the signing
 * certificate either from a password-protected certificate file or by thumbprint from the
 * certificate stores. Each entry point uses the private builders to place native structures in
 * unmanaged memory: the subject file, the signer certificate, the signature settings and, on the
 * file path, the key provider data. It passes their pointers to a SignerSign call, then timestamps
 * the same subject block when a URL is given. The file path reports failure through a bool and an
 * out message, while the thumbprint path lets exceptions reach the caller.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace PelreBex
{
    public static class IsSignTool
    {
        /// <summary>
        /// Each native call returns an HRESULT, with zero meaning success. SetLastError lets the
        /// private wrappers below read the Win32 error on failure; those wrappers share these names
        /// but take fewer arguments, so calls resolve by argument count.
        /// </summary>
        [DllImport("Mssign32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int SignerSign(
          nint pSubjectInfo,
          nint pSignerCert,
          nint pSignatureInfo,
          nint pProviderInfo,
          string pwszHttpTimeStamp,
          nint psRequest,
          nint pSipData);

        /// <summary>
        /// Same as SignerSign with a leading flags word and an out result block that the native
        /// call fills.
        /// </summary>
        [DllImport("Mssign32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int SignerSignEx(
          uint dwFlags,
          nint pSubjectInfo,
          nint pSignerCert,
          nint pSignatureInfo,
          nint pProviderInfo,
          string pwszHttpTimeStamp,
          nint psRequest,
          nint pSipData,
          out SignerSignResult pSignerContext);

        /// <summary>
        /// Adds a timestamp from the given HTTP URL to a subject that is already signed; the Ex
        /// form below also takes flags and returns a result block.
        /// </summary>
        [DllImport("Mssign32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int SignerTimeStamp(
          nint pSubjectInfo,
          string pwszHttpTimeStamp,
          nint psRequest,
          nint pSipData);

        [DllImport("Mssign32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int SignerTimeStampEx(
          uint dwFlags,
          nint pSubjectInfo,
          string pwszHttpTimeStamp,
          nint psRequest,
          nint pSipData,
          out SignerSignResult pSignerContext);

        /// <summary>
        /// Builds a native certificate context from encoded certificate bytes and returns its
        /// pointer, which goes into the signer store info.
        /// </summary>
        [DllImport("Crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern nint CertCreateCertificateContext(
          int dwCertEncodingType,
          byte[] pbCertEncoded,
          int cbCertEncoded);

        /// <summary>
        /// Returns true only when every step runs without throwing; on false, exception holds a
        /// message, and on true it stays empty.
        /// </summary>
        public static bool SignWithCert(string appPath, string certPath, string certPassword, string timestampUrl, out string exception)
        {
            // All pointers start at zero so the finally block can tell which blocks were built
            // before a failure.
            nint pSubjectInfo = IntPtr.Zero;
            nint pSignerCert = IntPtr.Zero;
            nint pProviderInfo = IntPtr.Zero;
            nint pCryptoHandle = IntPtr.Zero;
            SignerSignResult pSigningResult = default;
            bool result = false;
            exception = string.Empty;

            try
            {
                // 步骤1：加载证书
                var cert = new X509Certificate2(certPath, certPassword);
                // A wrong password or unreadable file makes the constructor above throw a
                // CryptographicException, which the first catch handles.
                pSignerCert = CreateCertificateContext(cert);

                // 步骤2：创建签名主题
                pSubjectInfo = GetSigningSubjectInfo(appPath);

                // 步骤3：创建签名信息
                pProviderInfo = CreateSigningInfo();

                // 步骤4：创建加密句柄
                pCryptoHandle = CreateCryptoHandle(cert);

                // 步骤5：执行签名
                SignerSignEx(0, pSubjectInfo, pSignerCert,
                    pProviderInfo, pCryptoHandle, out pSigningResult);

                // 步骤6：添加时间戳
                if (!string.IsNullOrEmpty(timestampUrl))
                {
                    // In the signing call above, the ProviderSignInfo block fills the
                    // signature-info argument and the CryptKeyProvInfo block (zero when the key is
                    // unusable) fills the provider-info argument. The timestamp reuses the subject
                    // block; if it fails, the file is already signed, yet the method returns
                    // false.
                    SignerTimeStampEx(0, pSubjectInfo, timestampUrl, out pSigningResult);
                }

                result = true;
            }
            catch (CryptographicException ce)
            {
                // Two HRESULT values get fixed messages, the second naming certPath; any other
                // value keeps the full exception text.
                int hr = Marshal.GetHRForException(ce);
                if (hr == -2146885623)
                {
                    exception = "证书已过期。";
                }
                else if (hr == -2147024810)
                {
                    exception = $"证书的密码无效。{certPath}";
                }
                else
                {
                    exception = $"证书错误。{ce.ToString()}";
                }
            }
            catch (Exception ex)
            {
                // Other failures, such as the ApplicationException from a failed timestamp, return
                // the full exception text.
                exception = ex.ToString();
            }
            finally
            {
                // 清理资源
                if (pSignerCert != IntPtr.Zero)
                    Marshal.DestroyStructure(pSignerCert, typeof(SignerSignInfo));
                // Each non-zero pointer goes to DestroyStructure with the struct type its builder
                // wrote, so pSignerCert pairs with SignerSignInfo and pCryptoHandle with
                // CryptKeyProvInfo.
                if (pSubjectInfo != IntPtr.Zero)
                    Marshal.DestroyStructure(pSubjectInfo, typeof(SignerSubjectInfo));
                if (pProviderInfo != IntPtr.Zero)
                    Marshal.DestroyStructure(pProviderInfo, typeof(ProviderSignInfo));
                if (pCryptoHandle != IntPtr.Zero)
                    Marshal.DestroyStructure(pCryptoHandle, typeof(CryptKeyProvInfo));
            }
            return result;
        }

        /// <summary>
        /// Both catch blocks rethrow, so the caller sees any failure as an exception. Unlike
        /// SignWithCert, this path passes a zero provider-info pointer.
        /// </summary>
        public static void SignWithThumbprint(string appPath, string thumbprint, string timestampUrl)
        {
            IntPtr pSubjectInfo = IntPtr.Zero;
            IntPtr pSignerCert = IntPtr.Zero;
            IntPtr pCryptoHandle = IntPtr.Zero;
            // Here pCertHandle carries the SignerSignInfo block and pSignerCert the
            // ProviderSignInfo block, and the finally block destroys each with those types.
            IntPtr pCertHandle = IntPtr.Zero;
            try
            {
                // 步骤1：加载证书
                pCertHandle = CreateCertificateContext(thumbprint);

                // 步骤2：创建签名主题
                pSubjectInfo = GetSigningSubjectInfo(appPath);

                // 步骤3：创建签名信息
                pSignerCert = CreateSigningInfo();

                // 步骤4：执行签名
                SignerSign(pSubjectInfo, pCertHandle, pSignerCert, pCryptoHandle);

                // 步骤5：添加时间戳
                if (!string.IsNullOrEmpty(timestampUrl))
                {
                    // A null or empty timestampUrl skips this step; a nonzero result throws an
                    // ApplicationException naming the URL, which is rethrown after the file is
                    // already signed.
                    SignerTimeStamp(pSubjectInfo, timestampUrl);
                }
            }
            catch (CryptographicException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // 清理资源
                if (pCertHandle != IntPtr.Zero)
                    Marshal.DestroyStructure(pCertHandle, typeof(SignerSignInfo));
                if (pSubjectInfo != IntPtr.Zero)
                    Marshal.DestroyStructure(pSubjectInfo, typeof(SignerSubjectInfo));
                if (pSignerCert != IntPtr.Zero)
                    Marshal.DestroyStructure(pSignerCert, typeof(ProviderSignInfo));
            }
        }

        /// <summary>
        /// Returns a pointer to a SignerSubjectInfo naming the file to sign. The path string, the
        /// index block and the SignerFileInfo block are separate allocations reached through
        /// pointers inside it, so they must stay alive until signing and timestamping finish.
        /// </summary>
        private static IntPtr GetSigningSubjectInfo(string pathToAssembly)
        {
            SignerSubjectInfo ssi = default;
            IntPtr ptrSubject;

            var pwsPath = Marshal.StringToHGlobalUni(pathToAssembly);

            ssi.Size = (uint)Marshal.SizeOf<SignerSubjectInfo>();
            ssi.Index = Marshal.AllocHGlobal(Marshal.SizeOf<uint>());

            SignerFileInfo sipInfo;
            sipInfo.Size = (uint)Marshal.SizeOf<SignerFileInfo>();
            sipInfo.FileName = pwsPath;
            sipInfo.FileHandle = IntPtr.Zero;

            // The file info is copied into its own block, and only that block's pointer goes into
            // the FileInfo arm of the union.
            ssi.Subject.FileInfo = Marshal.AllocHGlobal(Marshal.SizeOf<SignerFileInfo>());
            Marshal.StructureToPtr(sipInfo, ssi.Subject.FileInfo, false);
            Marshal.StructureToPtr(0, ssi.Index, false);

            ssi.SubjectChoice = 1; // SIGNER_SUBJECT_FILE

            // StructureToPtr copies ssi by value, so every field, including the union pointer set
            // above, must be filled first; later changes to ssi would not reach the native block.
            ptrSubject = Marshal.AllocHGlobal(Marshal.SizeOf(ssi));
            Marshal.StructureToPtr(ssi, ptrSubject, false);
            return ptrSubject;
        }

        /// <summary>
        /// Searches four stores in a fixed order (personal stores for current user then local
        /// machine, then TrustedPublisher for current user then local machine) and returns the
        /// first match.
        /// </summary>
        private static X509Certificate2 FindCertificateByThumbprint(string thumbprint)
        {
            try
            {
                // Spaces are removed and letters upper-cased, so "ab 12 cd" becomes "AB12CD"
                // before matching.
                var normalizedThumbprint = thumbprint.Replace(" ", string.Empty).ToUpperInvariant();
                X509Store[] stores = {
                    new X509Store(StoreName.My, StoreLocation.CurrentUser),
                    new X509Store(StoreName.My, StoreLocation.LocalMachine),
                    new X509Store(StoreName.TrustedPublisher, StoreLocation.CurrentUser),
                    new X509Store(StoreName.TrustedPublisher, StoreLocation.LocalMachine)
                };

                foreach (var store in stores)
                {
                    store.Open(OpenFlags.ReadOnly);
                    // validOnly is false, so a certificate matches even if it fails validation.
                    var certs = store.Certificates.Find(
                        X509FindType.FindByThumbprint,
                        normalizedThumbprint,
                        false);
                    // Each store is closed right after its search, before any match is returned.
                    store.Close();

                    if (certs.Count > 0)
                        return certs[0];
                }

                // This not-found exception is thrown inside the try, so the catch below wraps it,
                // and its text ends up inside the load-failed message.
                throw new ApplicationException($"未找到指定的证书: {thumbprint}");
            }
            catch (Exception ex)
            {
                // Every failure here, including a null thumbprint or a store that cannot be
                // opened, surfaces as one ApplicationException carrying the inner exception's full
                // text.
                throw new ApplicationException($"证书加载失败。{ex.ToString()}");
            }
        }

        /// <summary>
        /// Builds a SignerSignInfo whose union arm points to a separately allocated
        /// SignerCertStoreInfo, which holds the native certificate context made from the
        /// certificate's raw bytes.
        /// </summary>
        private static nint CreateCertificateContext(X509Certificate2 cert)
        {
            SignerSignInfo signerCert = default;
            IntPtr ptrCertCcontext;

            signerCert.Size = (uint)Marshal.SizeOf(typeof(SignerSignInfo));
            signerCert.CertChoice = 0x2;
            // The nested block is allocated first, so its pointer is already in signerCert when
            // signerCert is copied out below.
            signerCert.CertStore.CertStoreInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SignerCertStoreInfo)));
            signerCert.WindowHandle = IntPtr.Zero;

            SignerCertStoreInfo storeInfo = default;
            storeInfo.Size = (uint)Marshal.SizeOf(typeof(SignerCertStoreInfo));
            storeInfo.SigningCert = CertCreateCertificateContext(65537, cert.RawData, cert.RawData.Length);
            storeInfo.Flags = 0x2;
            storeInfo.Reserved = IntPtr.Zero;
            // storeInfo is copied into the nested block only after all its fields are set.
            Marshal.StructureToPtr(storeInfo, signerCert.CertStore.CertStoreInfo, false);

            ptrCertCcontext = Marshal.AllocHGlobal(Marshal.SizeOf(signerCert));

            Marshal.StructureToPtr(signerCert, ptrCertCcontext, false);

            return ptrCertCcontext;
        }

        /// <summary>
        /// The ApplicationException from the lookup reaches the caller unchanged.
        /// </summary>
        private static nint CreateCertificateContext(string thumbprint)
        {
            return CreateCertificateContext(FindCertificateByThumbprint(thumbprint));
        }

        /// <summary>
        /// Builds a ProviderSignInfo with the hash algorithm and no authenticode, authenticated or
        /// unauthenticated attributes; both signing paths pass it as the signature-info argument.
        /// </summary>
        private static nint CreateSigningInfo()
        {
            ProviderSignInfo si = default;
            si.Size = (uint)Marshal.SizeOf(typeof(ProviderSignInfo));
            si.HashAlgorithm = 0x8004; // CALG_SHA1
            si.Flags = 0;
            si.AttributeAuthcode = IntPtr.Zero;
            si.Authenticated = IntPtr.Zero;
            si.Unauthenticated = IntPtr.Zero;

            var ptrSigningInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ProviderSignInfo)));
            Marshal.StructureToPtr(si, ptrSigningInfo, false);

            return ptrSigningInfo;
        }

        /// <summary>
        /// Returns zero when the certificate is null, has no private key, or PrivateKey gives null;
        /// otherwise builds a CryptKeyProvInfo from the CSP key container data.
        /// </summary>
        private static nint CreateCryptoHandle(X509Certificate2 cert)
        {
            CryptKeyProvInfo spi = default;

            IntPtr ptrProviderInfo;

            if (cert == null || (!cert.HasPrivateKey))
                return IntPtr.Zero;

            // PrivateKey gives the key's CSP object (GetRSAPrivateKey gives an RSACng even then). A key
            // kept only by a CNG key storage provider makes it throw, and SignWithCert reports that.
            var k = (ICspAsymmetricAlgorithm)cert.PrivateKey;
            if (k == null)
                return IntPtr.Zero;

            spi.Size = (uint)Marshal.SizeOf<CryptKeyProvInfo>();
            // Both strings are copied to unmanaged memory and only their pointers go into the
            // struct, so they must outlive the signing call.
            spi.ContainerName = Marshal.StringToHGlobalUni(k.CspKeyContainerInfo.ProviderName);
            spi.ProviderType = (uint)k.CspKeyContainerInfo.ProviderType;
            spi.KeySpec = 2;
            spi.ContainerUnion.ProviderNamePtr = Marshal.StringToHGlobalUni(k.CspKeyContainerInfo.KeyContainerName);

            ptrProviderInfo = Marshal.AllocHGlobal(Marshal.SizeOf(spi));
            Marshal.StructureToPtr(spi, ptrProviderInfo, false);
            return ptrProviderInfo;
        }

        /// <summary>
        /// Passes no timestamp URL, request or SIP data; a nonzero HRESULT becomes an exception
        /// built from the last Win32 error.
        /// </summary>
        private static void SignerSign(nint pSubjectInfo, nint pSignerCert,
            nint pSignatureInfo, nint pProviderInfo)
        {
            bool isSigned = false;
            int result = SignerSign(pSubjectInfo, pSignerCert, pSignatureInfo, pProviderInfo, null, IntPtr.Zero, IntPtr.Zero);
            if (result == 0)
            {
                isSigned = true;
            }

            if (!isSigned)
            {
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
        }

        /// <summary>
        /// Same pattern as the wrapper above, also passing dwFlags through and returning the native
        /// result block.
        /// </summary>
        private static void SignerSignEx(uint dwFlags, nint pSubjectInfo, nint pSignerCert,
            nint pSignatureInfo, nint pProviderInfo, out SignerSignResult pSigningResult)
        {
            bool isSigned = false;
            int result = SignerSignEx(dwFlags, pSubjectInfo, pSignerCert, pSignatureInfo, pProviderInfo, null, IntPtr.Zero, IntPtr.Zero, out pSigningResult);
            if (result == 0)
            {
                isSigned = true;
            }

            if (!isSigned)
            {
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
        }

        /// <summary>
        /// Unlike the signing wrappers, a nonzero result throws an ApplicationException naming the
        /// URL rather than one built from the Win32 error.
        /// </summary>
        private static void SignerTimeStamp(nint pSubjectInfo, string timestampUrl)
        {
            int result = SignerTimeStamp(pSubjectInfo, timestampUrl, IntPtr.Zero, IntPtr.Zero);
            if (result != 0)
                throw new ApplicationException($"签名时间戳错误。请检查时间戳路径或者网络。{timestampUrl}");
        }

        private static void SignerTimeStampEx(uint dwFlags, nint pSubjectInfo, string timestampUrl, out SignerSignResult pSigningResult)
        {
            int result = SignerTimeStampEx(dwFlags, pSubjectInfo, timestampUrl, IntPtr.Zero, IntPtr.Zero, out pSigningResult);
            if (result != 0)
                throw new ApplicationException($"签名时间戳错误。请检查时间戳路径或者网络。{timestampUrl}");
        }

        // SignerSign 的 pSubjectInfo
        [StructLayout(LayoutKind.Sequential)]
        private struct SignerSubjectInfo
        {
            /// <summary>
            /// These structs are read by position on the native side, so field order and types must
            /// stay as they are; each builder sets Size from Marshal.SizeOf.
            /// </summary>
            public uint Size;
            public nint Index;
            public uint SubjectChoice;
            public SubjectFileUnion Subject;
            /// <summary>
            /// Both arms sit at offset zero and share one pointer slot; this code fills only
            /// FileInfo.
            /// </summary>
            [StructLayout(LayoutKind.Explicit)]
            internal struct SubjectFileUnion
            {
                [FieldOffset(0)]
                public nint FileInfo;
                [FieldOffset(0)]
                public nint BlobInfo;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct SignerSignInfo
        {
            public uint Size;
            public uint CertChoice;
            public CertStoreUnion CertStore;
            public nint WindowHandle;
            /// <summary>
            /// All three arms share offset zero; CreateCertificateContext fills only CertStoreInfo.
            /// </summary>
            [StructLayout(LayoutKind.Explicit)]
            internal struct CertStoreUnion
            {
                [FieldOffset(0)]
                public nint SpcFile;
                [FieldOffset(0)]
                public nint CertStoreInfo;
                [FieldOffset(0)]
                public nint SpcChainInfo;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct ProviderSignInfo
        {
            public uint Size;
            public uint HashAlgorithm;
            public uint Flags;
            public nint AttributeAuthcode;
            public nint Authenticated;
            public nint Unauthenticated;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct SignerFileInfo
        {
            public uint Size;
            public nint FileName;
            public nint FileHandle;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct SignerCertStoreInfo
        {
            public uint Size;
            public nint SigningCert;
            public uint Flags;
            public nint Reserved;
        }

        // SignerSignEx & SignerTimeStampEx
        [StructLayout(LayoutKind.Sequential)]
        internal struct SignerSignResult
        {
            /// <summary>
            /// Filled by the Ex calls through their out parameter.
            /// </summary>
            public uint Size;
            public uint BlobSize;
            public nint BlobPointer;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct CryptKeyProvInfo
        {
            public uint Size;
            public nint ContainerName;
            public uint ProviderType;
            public uint Flags;
            public uint KeySpec;
            public ContainerNameUnion ContainerUnion;
            /// <summary>
            /// Both arms share offset zero; CreateCryptoHandle writes through ProviderNamePtr.
            /// </summary>
            [StructLayout(LayoutKind.Explicit)]
            internal struct ContainerNameUnion
            {
                [FieldOffset(0)]
                public nint ContainerNamePtr;
                [FieldOffset(0)]
                public nint ProviderNamePtr;
            }
        }
    }
}
