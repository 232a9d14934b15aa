namespace QlmWeb {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class WebResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal WebResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::QlmControls.PlaceholderResourceManager("QlmWeb.QlmWeb", typeof(WebResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Text001 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690885), resourceCulture);
            }
        }
        
        internal static string Text002 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690852), resourceCulture);
            }
        }
        
        internal static string Text003 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690821), resourceCulture);
            }
        }
        
        internal static string Text004 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690805), resourceCulture);
            }
        }
        
        internal static string Text005 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690749), resourceCulture);
            }
        }
        
        internal static string Text006 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(691194), resourceCulture);
            }
        }
        
        internal static string Text007 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(691146), resourceCulture);
            }
        }
        
        internal static string Text008 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(691114), resourceCulture);
            }
        }
        
        internal static string Text009 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(691093), resourceCulture);
            }
        }
        
        internal static string Text010 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(691057), resourceCulture);
            }
        }
        
        internal static string Text011 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690984), resourceCulture);
            }
        }
        
        internal static string Text012 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690956), resourceCulture);
            }
        }
        
        internal static string Text013 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690412), resourceCulture);
            }
        }
        
        internal static string Text014 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690389), resourceCulture);
            }
        }
        
        internal static string Text015 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690366), resourceCulture);
            }
        }
        
        internal static string Text016 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690330), resourceCulture);
            }
        }
        
        internal static string Text017 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690303), resourceCulture);
            }
        }
        
        internal static string Text018 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690257), resourceCulture);
            }
        }
        
        internal static string Text019 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690187), resourceCulture);
            }
        }
        
        internal static string Text020 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690675), resourceCulture);
            }
        }
        
        internal static string Text021 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690615), resourceCulture);
            }
        }
        
        internal static string Text022 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690127), resourceCulture);
            }
        }
        
        internal static string Text023 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(690100), resourceCulture);
            }
        }
        
        internal static string Text024 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(688970), resourceCulture);
            }
        }
        
        internal static string Text025 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(688912), resourceCulture);
            }
        }
        
        internal static string Text026 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(688363), resourceCulture);
            }
        }
        
        internal static string Text027 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(688333), resourceCulture);
            }
        }
        
        internal static string Text028 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(688284), resourceCulture);
            }
        }
        
        internal static string Text029 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(688248), resourceCulture);
            }
        }
        
        internal static string Text030 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(695449), resourceCulture);
            }
        }
        
        internal static string Text031 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(695443), resourceCulture);
            }
        }
        
        internal static string Text032 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(695422), resourceCulture);
            }
        }
        
        internal static string Text033 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(695377), resourceCulture);
            }
        }
        
        internal static string Text034 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(695297), resourceCulture);
            }
        }
        
        internal static string Text035 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(695764), resourceCulture);
            }
        }
        
        internal static string Text036 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(694161), resourceCulture);
            }
        }
        
        internal static string Text037 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(694154), resourceCulture);
            }
        }
        
        internal static string Text038 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(694142), resourceCulture);
            }
        }
        
        internal static string Text039 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(694074), resourceCulture);
            }
        }
        
        internal static string Text040 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(699971), resourceCulture);
            }
        }
        
        internal static string Text041 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(700390), resourceCulture);
            }
        }
        
        internal static string Text042 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(700361), resourceCulture);
            }
        }
        
        internal static string Text043 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(700333), resourceCulture);
            }
        }
        
        internal static string Text044 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(700255), resourceCulture);
            }
        }
        
        internal static string Text045 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(698494), resourceCulture);
            }
        }
        
        internal static string Text046 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(698420), resourceCulture);
            }
        }
        
        internal static string Text047 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(698384), resourceCulture);
            }
        }
        
        internal static string Text048 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(698847), resourceCulture);
            }
        }
        
        internal static string Text049 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(697207), resourceCulture);
            }
        }
        
        internal static string Text050 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(697182), resourceCulture);
            }
        }
        
        internal static string Text051 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(697147), resourceCulture);
            }
        }
        
        internal static string Text052 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(697126), resourceCulture);
            }
        }
        
        internal static string Text053 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(696786), resourceCulture);
            }
        }
        
        internal static string Text054 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(696714), resourceCulture);
            }
        }
        
        internal static string Text055 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(696672), resourceCulture);
            }
        }
        
        internal static string Text056 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(696642), resourceCulture);
            }
        }
        
        internal static string Text057 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(696595), resourceCulture);
            }
        }
        
        internal static string Text058 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704241), resourceCulture);
            }
        }
        
        internal static string Text059 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704223), resourceCulture);
            }
        }
        
        internal static string Text060 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704117), resourceCulture);
            }
        }
        
        internal static string Text061 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704072), resourceCulture);
            }
        }
        
        internal static string Text062 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704066), resourceCulture);
            }
        }
        
        internal static string Text063 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704046), resourceCulture);
            }
        }
        
        internal static string Text064 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704022), resourceCulture);
            }
        }
        
        internal static string Text065 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704489), resourceCulture);
            }
        }
        
        internal static string Text066 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704458), resourceCulture);
            }
        }
        
        internal static string Text067 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704410), resourceCulture);
            }
        }
        
        internal static string Text068 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704396), resourceCulture);
            }
        }
        
        internal static string Text069 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704383), resourceCulture);
            }
        }
        
        internal static string Text070 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704336), resourceCulture);
            }
        }
        
        internal static string Text071 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704305), resourceCulture);
            }
        }
        
        internal static string Text072 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(704264), resourceCulture);
            }
        }
        
        internal static string Text073 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(703704), resourceCulture);
            }
        }
        
        internal static string Text074 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(703685), resourceCulture);
            }
        }
        
        internal static string Text075 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(705594), resourceCulture);
            }
        }
        
        internal static string Text076 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(705572), resourceCulture);
            }
        }
        
        internal static string Text077 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(705549), resourceCulture);
            }
        }
        
        internal static string Text078 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(706038), resourceCulture);
            }
        }
        
        internal static string Text079 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(705946), resourceCulture);
            }
        }
        
        internal static string Text080 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(705924), resourceCulture);
            }
        }
        
        internal static string Text081 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(705851), resourceCulture);
            }
        }
        
        internal static string Text082 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(705830), resourceCulture);
            }
        }
        
        internal static string Text083 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(705275), resourceCulture);
            }
        }
        
        internal static string Text084 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(705209), resourceCulture);
            }
        }
        
        internal static string Text085 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(705188), resourceCulture);
            }
        }
        
        internal static string Text086 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(705107), resourceCulture);
            }
        }
        
        internal static string Text087 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(711887), resourceCulture);
            }
        }
        
        internal static string Text088 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(711795), resourceCulture);
            }
        }
        
        internal static string Text089 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(711736), resourceCulture);
            }
        }
        
        internal static string Text090 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(711702), resourceCulture);
            }
        }
        
        internal static string Text091 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(712140), resourceCulture);
            }
        }
        
        internal static string Text092 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(712071), resourceCulture);
            }
        }
        
        internal static string Text093 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(712036), resourceCulture);
            }
        }
        
        internal static string Text094 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(712011), resourceCulture);
            }
        }
        
        internal static string Text095 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(711965), resourceCulture);
            }
        }
        
        internal static string Text096 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(711318), resourceCulture);
            }
        }
        
        internal static string Text097 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(710246), resourceCulture);
            }
        }
        
        internal static string Text098 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(710199), resourceCulture);
            }
        }
        
        internal static string Text099 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(710154), resourceCulture);
            }
        }
        
        internal static string Text100 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(710643), resourceCulture);
            }
        }
        
        internal static string Text101 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(710603), resourceCulture);
            }
        }
        
        internal static string Text102 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(710559), resourceCulture);
            }
        }
        
        internal static string Text103 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(710524), resourceCulture);
            }
        }
        
        internal static string Text104 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(710497), resourceCulture);
            }
        }
        
        internal static string Text105 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(710464), resourceCulture);
            }
        }
        
        internal static string Text106 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(709409), resourceCulture);
            }
        }
        
        internal static string Text107 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(709386), resourceCulture);
            }
        }
        
        internal static string Text108 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(709012), resourceCulture);
            }
        }
        
        internal static string Text109 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(715384), resourceCulture);
            }
        }
        
        internal static string Text110 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(715338), resourceCulture);
            }
        }
        
        internal static string Text111 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(715751), resourceCulture);
            }
        }
        
        internal static string Text112 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(715640), resourceCulture);
            }
        }
        
        internal static string Text113 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(713989), resourceCulture);
            }
        }
        
        internal static string Text114 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(713386), resourceCulture);
            }
        }
        
        internal static string Text115 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(713315), resourceCulture);
            }
        }
        
        internal static string Text116 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(713216), resourceCulture);
            }
        }
        
        internal static string Text117 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(720359), resourceCulture);
            }
        }
        
        internal static string Text118 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(720296), resourceCulture);
            }
        }
        
        internal static string Text119 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(720255), resourceCulture);
            }
        }
        
        internal static string Text120 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(720206), resourceCulture);
            }
        }
        
        internal static string Text121 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(719601), resourceCulture);
            }
        }
        
        internal static string Text122 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(719539), resourceCulture);
            }
        }
        
        internal static string Text123 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(719448), resourceCulture);
            }
        }
        
        internal static string Text124 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(719402), resourceCulture);
            }
        }
        
        internal static string Text125 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(719810), resourceCulture);
            }
        }
        
        internal static string Text126 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(719670), resourceCulture);
            }
        }
        
        internal static string Text127 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(719252), resourceCulture);
            }
        }
        
        internal static string Text128 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(719166), resourceCulture);
            }
        }
        
        internal static string Text129 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(718565), resourceCulture);
            }
        }
        
        internal static string Text130 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(718499), resourceCulture);
            }
        }
        
        internal static string Text131 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(718633), resourceCulture);
            }
        }
        
        internal static string Text132 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(718021), resourceCulture);
            }
        }
        
        internal static string Text133 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(717966), resourceCulture);
            }
        }
        
        internal static string Text134 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(717889), resourceCulture);
            }
        }
        
        internal static string Text135 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(718330), resourceCulture);
            }
        }
        
        internal static string Text136 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(718276), resourceCulture);
            }
        }
        
        internal static string Text137 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(718230), resourceCulture);
            }
        }
        
        internal static string Text138 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(718168), resourceCulture);
            }
        }
        
        internal static string Text139 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(717566), resourceCulture);
            }
        }
        
        internal static string Text140 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(658029), resourceCulture);
            }
        }
        
        internal static string Text141 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(658408), resourceCulture);
            }
        }
        
        internal static string Text142 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(658293), resourceCulture);
            }
        }
        
        internal static string Text143 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(658235), resourceCulture);
            }
        }
        
        internal static string Text144 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(657651), resourceCulture);
            }
        }
        
        internal static string Text145 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(657840), resourceCulture);
            }
        }
        
        internal static string Text146 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(657777), resourceCulture);
            }
        }
        
        internal static string Text147 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(657702), resourceCulture);
            }
        }
        
        internal static string Text148 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(657112), resourceCulture);
            }
        }
        
        internal static string Text149 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(657055), resourceCulture);
            }
        }
        
        internal static string Text150 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(657006), resourceCulture);
            }
        }
        
        internal static string Text151 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(656937), resourceCulture);
            }
        }
        
        internal static string Text152 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(657267), resourceCulture);
            }
        }
        
        internal static string Text153 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(657223), resourceCulture);
            }
        }
        
        internal static string Text154 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(655526), resourceCulture);
            }
        }
        
        internal static string Text155 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(655449), resourceCulture);
            }
        }
        
        internal static string Text156 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(655391), resourceCulture);
            }
        }
        
        internal static string Text157 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(655814), resourceCulture);
            }
        }
        
        internal static string Text158 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(655747), resourceCulture);
            }
        }
        
        internal static string Text159 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(655656), resourceCulture);
            }
        }
        
        internal static string Text160 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(663122), resourceCulture);
            }
        }
        
        internal static string Text161 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(663297), resourceCulture);
            }
        }
        
        internal static string Text162 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(662733), resourceCulture);
            }
        }
        
        internal static string Text163 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(662664), resourceCulture);
            }
        }
        
        internal static string Text164 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(661234), resourceCulture);
            }
        }
        
        internal static string Text165 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(661146), resourceCulture);
            }
        }
        
        internal static string Text166 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(661102), resourceCulture);
            }
        }
        
        internal static string Text167 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(660089), resourceCulture);
            }
        }
        
        internal static string Text168 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(660043), resourceCulture);
            }
        }
        
        internal static string Text169 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(659982), resourceCulture);
            }
        }
        
        internal static string Text170 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(660439), resourceCulture);
            }
        }
        
        internal static string Text171 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(660311), resourceCulture);
            }
        }
        
        internal static string Text172 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(660233), resourceCulture);
            }
        }
        
        internal static string Text173 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(659913), resourceCulture);
            }
        }
        
        internal static string Text174 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(666268), resourceCulture);
            }
        }
        
        internal static string Text175 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(666520), resourceCulture);
            }
        }
        
        internal static string Text176 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(666428), resourceCulture);
            }
        }
        
        internal static string Text177 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(665855), resourceCulture);
            }
        }
        
        internal static string Text178 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(665752), resourceCulture);
            }
        }
        
        internal static string Text179 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(665640), resourceCulture);
            }
        }
        
        internal static string Text180 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(664278), resourceCulture);
            }
        }
        
        internal static string Text181 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(664168), resourceCulture);
            }
        }
        
        internal static string Text182 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(664106), resourceCulture);
            }
        }
        
        internal static string Text183 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(664566), resourceCulture);
            }
        }
        
        internal static string Text184 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(664494), resourceCulture);
            }
        }
        
        internal static string Text185 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(664412), resourceCulture);
            }
        }
        
        internal static string Text186 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(671545), resourceCulture);
            }
        }
        
        internal static string Text187 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(670936), resourceCulture);
            }
        }
        
        internal static string Text188 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(670867), resourceCulture);
            }
        }
        
        internal static string Text189 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(670804), resourceCulture);
            }
        }
        
        internal static string Text190 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(670751), resourceCulture);
            }
        }
        
        internal static string Text191 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(671116), resourceCulture);
            }
        }
        
        internal static string Text192 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(671043), resourceCulture);
            }
        }
        
        internal static string Text193 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(670460), resourceCulture);
            }
        }
        
        internal static string Text194 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(670395), resourceCulture);
            }
        }
        
        internal static string Text195 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(670244), resourceCulture);
            }
        }
        
        internal static string Text196 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(669579), resourceCulture);
            }
        }
        
        internal static string Text197 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(669523), resourceCulture);
            }
        }
        
        internal static string Text198 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(668926), resourceCulture);
            }
        }
        
        internal static string Text199 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(668847), resourceCulture);
            }
        }
        
        internal static string Text200 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(668782), resourceCulture);
            }
        }
        
        internal static string Text201 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(669067), resourceCulture);
            }
        }
        
        internal static string Text202 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(668939), resourceCulture);
            }
        }
        
        internal static string Text203 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(668345), resourceCulture);
            }
        }
        
        internal static string Text204 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(675764), resourceCulture);
            }
        }
        
        internal static string Text205 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(675701), resourceCulture);
            }
        }
        
        internal static string Text206 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(675070), resourceCulture);
            }
        }
        
        internal static string Text207 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(674924), resourceCulture);
            }
        }
        
        internal static string Text208 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(674856), resourceCulture);
            }
        }
        
        internal static string Text209 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(675316), resourceCulture);
            }
        }
        
        internal static string Text210 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(675263), resourceCulture);
            }
        }
        
        internal static string Text211 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(675128), resourceCulture);
            }
        }
        
        internal static string Text212 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(675083), resourceCulture);
            }
        }
        
        internal static string Text213 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(674709), resourceCulture);
            }
        }
        
        internal static string Text214 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(673446), resourceCulture);
            }
        }
        
        internal static string Text215 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(673387), resourceCulture);
            }
        }
        
        internal static string Text216 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(673297), resourceCulture);
            }
        }
        
        internal static string Text217 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(673725), resourceCulture);
            }
        }
        
        internal static string Text218 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(673663), resourceCulture);
            }
        }
        
        internal static string Res_ServerProperties_customerSite_showGetLicenseInformationLink {
            get {
                return ResourceManager.GetString("Res_ServerProperties_customerSite_showGetLicenseInformationLink", resourceCulture);
            }
        }
        
        internal static string Text219 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(673575), resourceCulture);
            }
        }
        
        internal static string Text220 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672908), resourceCulture);
            }
        }
        
        internal static string Text221 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672863), resourceCulture);
            }
        }
        
        internal static string Text222 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672771), resourceCulture);
            }
        }
        
        internal static string Text223 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(673235), resourceCulture);
            }
        }
        
        internal static string Text224 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(673191), resourceCulture);
            }
        }
        
        internal static string Text225 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(673132), resourceCulture);
            }
        }
        
        internal static string Text226 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672372), resourceCulture);
            }
        }
        
        internal static string Text227 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672325), resourceCulture);
            }
        }
        
        internal static string Text228 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672260), resourceCulture);
            }
        }
        
        internal static string Text229 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672723), resourceCulture);
            }
        }
        
        internal static string Text230 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672659), resourceCulture);
            }
        }
        
        internal static string Text231 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672592), resourceCulture);
            }
        }
        
        internal static string Text232 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672536), resourceCulture);
            }
        }
        
        internal static string Text233 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(671991), resourceCulture);
            }
        }
        
        internal static string Text234 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(671930), resourceCulture);
            }
        }
        
        internal static string Text235 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(671869), resourceCulture);
            }
        }
        
        internal static string Text236 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(671796), resourceCulture);
            }
        }
        
        internal static string Text237 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672235), resourceCulture);
            }
        }
        
        internal static string Text238 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672161), resourceCulture);
            }
        }
        
        internal static string Text239 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672100), resourceCulture);
            }
        }
        
        internal static string Text240 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672061), resourceCulture);
            }
        }
        
        internal static string Text241 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(672006), resourceCulture);
            }
        }
        
        internal static string Text242 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679609), resourceCulture);
            }
        }
        
        internal static string Text243 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679553), resourceCulture);
            }
        }
        
        internal static string Text244 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679495), resourceCulture);
            }
        }
        
        internal static string Text245 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679431), resourceCulture);
            }
        }
        
        internal static string Text246 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679883), resourceCulture);
            }
        }
        
        internal static string Text247 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679837), resourceCulture);
            }
        }
        
        internal static string Text248 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679770), resourceCulture);
            }
        }
        
        internal static string Text249 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679722), resourceCulture);
            }
        }
        
        internal static string Text250 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679162), resourceCulture);
            }
        }
        
        internal static string Text251 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679115), resourceCulture);
            }
        }
        
        internal static string Text252 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679047), resourceCulture);
            }
        }
        
        internal static string Text253 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(678948), resourceCulture);
            }
        }
        
        internal static string Text254 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679374), resourceCulture);
            }
        }
        
        internal static string Text255 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679307), resourceCulture);
            }
        }
        
        internal static string Text256 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679270), resourceCulture);
            }
        }
        
        internal static string Text257 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679181), resourceCulture);
            }
        }
        
        internal static string Text258 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(678579), resourceCulture);
            }
        }
        
        internal static string Text259 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(677560), resourceCulture);
            }
        }
        
        internal static string Text260 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(677406), resourceCulture);
            }
        }
        
        internal static string Text261 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(676983), resourceCulture);
            }
        }
        
        internal static string Text262 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(676924), resourceCulture);
            }
        }
        
        internal static string Text263 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(676879), resourceCulture);
            }
        }
        
        internal static string Text264 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(677331), resourceCulture);
            }
        }
        
        internal static string Text265 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(677287), resourceCulture);
            }
        }
        
        internal static string Text266 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(677235), resourceCulture);
            }
        }
        
        internal static string Text267 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(677182), resourceCulture);
            }
        }
        
        internal static string Text268 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(676581), resourceCulture);
            }
        }
        
        internal static string Text269 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(676527), resourceCulture);
            }
        }
        
        internal static string Text270 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(676414), resourceCulture);
            }
        }
        
        internal static string Text271 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(676358), resourceCulture);
            }
        }
        
        internal static string Text272 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(676815), resourceCulture);
            }
        }
        
        internal static string Text273 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(676734), resourceCulture);
            }
        }
        
        internal static string Text274 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(676086), resourceCulture);
            }
        }
        
        internal static string Text275 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(676014), resourceCulture);
            }
        }
        
        internal static string Text276 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(683498), resourceCulture);
            }
        }
        
        internal static string Text277 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(683380), resourceCulture);
            }
        }
        
        internal static string Text278 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(682687), resourceCulture);
            }
        }
        
        internal static string Text279 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(682605), resourceCulture);
            }
        }
        
        internal static string Text280 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(682547), resourceCulture);
            }
        }
        
        internal static string Text281 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(682194), resourceCulture);
            }
        }
        
        internal static string Text282 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(682148), resourceCulture);
            }
        }
        
        internal static string Text283 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(682090), resourceCulture);
            }
        }
        
        internal static string Text284 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(682012), resourceCulture);
            }
        }
        
        internal static string Text285 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(682463), resourceCulture);
            }
        }
        
        internal static string Text286 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(681660), resourceCulture);
            }
        }
        
        internal static string Text287 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(681785), resourceCulture);
            }
        }
        
        internal static string Text288 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(681210), resourceCulture);
            }
        }
        
        internal static string Text289 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(681139), resourceCulture);
            }
        }
        
        internal static string Text290 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(681070), resourceCulture);
            }
        }
        
        internal static string Text291 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(680995), resourceCulture);
            }
        }
        
        internal static string Text292 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(681427), resourceCulture);
            }
        }
        
        internal static string Text293 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(681360), resourceCulture);
            }
        }
        
        internal static string Text294 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(681303), resourceCulture);
            }
        }
        
        internal static string Text295 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(681247), resourceCulture);
            }
        }
        
        internal static string Text296 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(680676), resourceCulture);
            }
        }
        
        internal static string Text297 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(680561), resourceCulture);
            }
        }
        
        internal static string Text298 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(680508), resourceCulture);
            }
        }
        
        internal static string Text299 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(680956), resourceCulture);
            }
        }
        
        internal static string Text300 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(680900), resourceCulture);
            }
        }
        
        internal static string Text301 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(680826), resourceCulture);
            }
        }
        
        internal static string Text302 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(680711), resourceCulture);
            }
        }
        
        internal static string Text303 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(680136), resourceCulture);
            }
        }
        
        internal static string Text304 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(680018), resourceCulture);
            }
        }
        
        internal static string Text305 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(679979), resourceCulture);
            }
        }
        
        internal static string Text306 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(680409), resourceCulture);
            }
        }
        
        internal static string Text307 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(680383), resourceCulture);
            }
        }
        
        internal static string Text308 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(680307), resourceCulture);
            }
        }
        
        internal static string Text309 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(687968), resourceCulture);
            }
        }
        
        internal static string Text310 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(687156), resourceCulture);
            }
        }
        
        internal static string Text311 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(687610), resourceCulture);
            }
        }
        
        internal static string Text312 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(687517), resourceCulture);
            }
        }
        
        internal static string Text313 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(687457), resourceCulture);
            }
        }
        
        internal static string Text314 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(687392), resourceCulture);
            }
        }
        
        internal static string Text315 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686799), resourceCulture);
            }
        }
        
        internal static string Text316 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686750), resourceCulture);
            }
        }
        
        internal static string Text317 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686700), resourceCulture);
            }
        }
        
        internal static string Text318 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686651), resourceCulture);
            }
        }
        
        internal static string Text319 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686613), resourceCulture);
            }
        }
        
        internal static string Text320 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(687075), resourceCulture);
            }
        }
        
        internal static string Text321 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(687021), resourceCulture);
            }
        }
        
        internal static string Text322 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686979), resourceCulture);
            }
        }
        
        internal static string Text323 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686922), resourceCulture);
            }
        }
        
        internal static string Text324 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686883), resourceCulture);
            }
        }
        
        internal static string Text325 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686320), resourceCulture);
            }
        }
        
        internal static string Text326 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686287), resourceCulture);
            }
        }
        
        internal static string Text327 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686229), resourceCulture);
            }
        }
        
        internal static string Text328 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686181), resourceCulture);
            }
        }
        
        internal static string Text329 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686121), resourceCulture);
            }
        }
        
        internal static string Text330 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686477), resourceCulture);
            }
        }
        
        internal static string Text331 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686395), resourceCulture);
            }
        }
        
        internal static string Text332 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686348), resourceCulture);
            }
        }
        
        internal static string Text333 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(685775), resourceCulture);
            }
        }
        
        internal static string Text334 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(685722), resourceCulture);
            }
        }
        
        internal static string Text335 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(685685), resourceCulture);
            }
        }
        
        internal static string Text336 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(685614), resourceCulture);
            }
        }
        
        internal static string Text337 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(685573), resourceCulture);
            }
        }
        
        internal static string Text338 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(686047), resourceCulture);
            }
        }
        
        internal static string Text339 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(685978), resourceCulture);
            }
        }
        
        internal static string Text340 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(685939), resourceCulture);
            }
        }
        
        internal static string Text341 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(685862), resourceCulture);
            }
        }
        
        internal static string Text342 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(685247), resourceCulture);
            }
        }
        
        internal static string Text343 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(685184), resourceCulture);
            }
        }
        
        internal static string Text344 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(685461), resourceCulture);
            }
        }
        
        internal static string Text345 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(685331), resourceCulture);
            }
        }
        
        internal static string Text346 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(684771), resourceCulture);
            }
        }
        
        internal static string Text347 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(684711), resourceCulture);
            }
        }
        
        internal static string Text348 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(684662), resourceCulture);
            }
        }
        
        internal static string Text349 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(684593), resourceCulture);
            }
        }
        
        internal static string Text350 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(685050), resourceCulture);
            }
        }
        
        internal static string Text351 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(684993), resourceCulture);
            }
        }
        
        internal static string Text352 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(684938), resourceCulture);
            }
        }
        
        internal static string Text353 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(684867), resourceCulture);
            }
        }
        
        internal static string Text354 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(684805), resourceCulture);
            }
        }
        
        internal static string Text355 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(684217), resourceCulture);
            }
        }
        
        internal static string Text356 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(684174), resourceCulture);
            }
        }
        
        internal static string Text357 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(756439), resourceCulture);
            }
        }
        
        internal static string Text358 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(756383), resourceCulture);
            }
        }
        
        internal static string Text359 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(756681), resourceCulture);
            }
        }
        
        internal static string Text360 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(756633), resourceCulture);
            }
        }
        
        internal static string Text361 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(756590), resourceCulture);
            }
        }
        
        internal static string Text362 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(756519), resourceCulture);
            }
        }
        
        internal static string Text363 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(755947), resourceCulture);
            }
        }
        
        internal static string Text364 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(755891), resourceCulture);
            }
        }
        
        internal static string Text365 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(755832), resourceCulture);
            }
        }
        
        internal static string Text366 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(755788), resourceCulture);
            }
        }
        
        internal static string Text367 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(755716), resourceCulture);
            }
        }
        
        internal static string Text368 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(756168), resourceCulture);
            }
        }
        
        internal static string Text369 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(756097), resourceCulture);
            }
        }
        
        internal static string Text370 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(754348), resourceCulture);
            }
        }
        
        internal static string Text371 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(754275), resourceCulture);
            }
        }
        
        internal static string Text372 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(754229), resourceCulture);
            }
        }
        
        internal static string Text373 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(761769), resourceCulture);
            }
        }
        
        internal static string Text374 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(761725), resourceCulture);
            }
        }
        
        internal static string Text375 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(761667), resourceCulture);
            }
        }
        
        internal static string Text376 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(761085), resourceCulture);
            }
        }
        
        internal static string Text377 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(760991), resourceCulture);
            }
        }
        
        internal static string Text378 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(760920), resourceCulture);
            }
        }
        
        internal static string Text379 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(761328), resourceCulture);
            }
        }
        
        internal static string Text380 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(761259), resourceCulture);
            }
        }
        
        internal static string Text381 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(761173), resourceCulture);
            }
        }
        
        internal static string Text382 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(760568), resourceCulture);
            }
        }
        
        internal static string Text383 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(760527), resourceCulture);
            }
        }
        
        internal static string Text384 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(760467), resourceCulture);
            }
        }
        
        internal static string Text385 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(760423), resourceCulture);
            }
        }
        
        internal static string Text386 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(760344), resourceCulture);
            }
        }
        
        internal static string Text387 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(760779), resourceCulture);
            }
        }
        
        internal static string Text388 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(760713), resourceCulture);
            }
        }
        
        internal static string Text389 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(760644), resourceCulture);
            }
        }
        
        internal static string Text390 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759960), resourceCulture);
            }
        }
        
        internal static string Text391 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759905), resourceCulture);
            }
        }
        
        internal static string Text392 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(760235), resourceCulture);
            }
        }
        
        internal static string Text393 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(760170), resourceCulture);
            }
        }
        
        internal static string Text394 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(760108), resourceCulture);
            }
        }
        
        internal static string Text395 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(760068), resourceCulture);
            }
        }
        
        internal static string Text396 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759491), resourceCulture);
            }
        }
        
        internal static string Text397 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759445), resourceCulture);
            }
        }
        
        internal static string Text398 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759404), resourceCulture);
            }
        }
        
        internal static string Text399 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759355), resourceCulture);
            }
        }
        
        internal static string Text400 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759766), resourceCulture);
            }
        }
        
        internal static string Text401 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759721), resourceCulture);
            }
        }
        
        internal static string Text402 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759678), resourceCulture);
            }
        }
        
        internal static string Text403 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759619), resourceCulture);
            }
        }
        
        internal static string Text404 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759561), resourceCulture);
            }
        }
        
        internal static string Text405 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759007), resourceCulture);
            }
        }
        
        internal static string Text406 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(758947), resourceCulture);
            }
        }
        
        internal static string Text407 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(758891), resourceCulture);
            }
        }
        
        internal static string Text408 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(758797), resourceCulture);
            }
        }
        
        internal static string Text409 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759250), resourceCulture);
            }
        }
        
        internal static string Text410 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759207), resourceCulture);
            }
        }
        
        internal static string Text411 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759147), resourceCulture);
            }
        }
        
        internal static string Text412 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(759072), resourceCulture);
            }
        }
        
        internal static string Text413 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(758500), resourceCulture);
            }
        }
        
        internal static string Text414 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(758311), resourceCulture);
            }
        }
        
        internal static string Text415 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(758766), resourceCulture);
            }
        }
        
        internal static string Text416 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(758708), resourceCulture);
            }
        }
        
        internal static string Text417 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(758665), resourceCulture);
            }
        }
        
        internal static string Text418 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(758539), resourceCulture);
            }
        }
        
        internal static string Text419 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(757992), resourceCulture);
            }
        }
        
        internal static string Text420 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(757967), resourceCulture);
            }
        }
        
        internal static string Text421 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(757929), resourceCulture);
            }
        }
        
        internal static string Text422 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(757896), resourceCulture);
            }
        }
        
        internal static string Text423 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(757868), resourceCulture);
            }
        }
        
        internal static string Text424 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(757854), resourceCulture);
            }
        }
        
        internal static string Text425 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(757819), resourceCulture);
            }
        }
        
        internal static string Text426 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(757773), resourceCulture);
            }
        }
        
        internal static string Text427 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(758171), resourceCulture);
            }
        }
        
        internal static string Text428 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(758067), resourceCulture);
            }
        }
        
        internal static string Text429 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(758034), resourceCulture);
            }
        }
        
        internal static string Text430 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(765615), resourceCulture);
            }
        }
        
        internal static string Text431 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(765574), resourceCulture);
            }
        }
        
        internal static string Text432 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(765319), resourceCulture);
            }
        }
        
        internal static string Text433 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(765261), resourceCulture);
            }
        }
        
        internal static string Text434 {
            get {
                return ResourceManager.GetString(StringTable.GetString2(765211), resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Activation {
            get {
                object obj = ResourceManager.GetObject("Activation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string ConfirmProductsUpload {
            get {
                return ResourceManager.GetString("ConfirmProductsUpload", resourceCulture);
            }
        }
        
        internal static string ConfirmSynchronizeProfile {
            get {
                return ResourceManager.GetString("ConfirmSynchronizeProfile", resourceCulture);
            }
        }
        
        internal static string Days {
            get {
                return ResourceManager.GetString("Days", resourceCulture);
            }
        }
        
        internal static string DemoServerWarning {
            get {
                return ResourceManager.GetString("DemoServerWarning", resourceCulture);
            }
        }
        
        internal static string DetailsSavedTo {
            get {
                return ResourceManager.GetString("DetailsSavedTo", resourceCulture);
            }
        }
        
        internal static string EnterpriseFeatureMessage {
            get {
                return ResourceManager.GetString("EnterpriseFeatureMessage", resourceCulture);
            }
        }
        
        internal static string EstablishConnectionFailed {
            get {
                return ResourceManager.GetString("EstablishConnectionFailed", resourceCulture);
            }
        }
        
        internal static string EstablishConnectionSucceeded {
            get {
                return ResourceManager.GetString("EstablishConnectionSucceeded", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Help {
            get {
                object obj = ResourceManager.GetObject("Help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Hours {
            get {
                return ResourceManager.GetString("Hours", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Info {
            get {
                object obj = ResourceManager.GetObject("Info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap InfoIcon {
            get {
                object obj = ResourceManager.GetObject("InfoIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap InfoSmall {
            get {
                object obj = ResourceManager.GetObject("InfoSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap InfoTitleIcon {
            get {
                object obj = ResourceManager.GetObject("InfoTitleIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string InitializingLabel {
            get {
                return ResourceManager.GetString("InitializingLabel", resourceCulture);
            }
        }
        
        internal static string InitializingTitle {
            get {
                return ResourceManager.GetString("InitializingTitle", resourceCulture);
            }
        }
        
        internal static string LicenseExpiredMessage {
            get {
                return ResourceManager.GetString("LicenseExpiredMessage", resourceCulture);
            }
        }
        
        internal static string LicenseInvalidMessage {
            get {
                return ResourceManager.GetString("LicenseInvalidMessage", resourceCulture);
            }
        }
        
        internal static string LoadingDashboard {
            get {
                return ResourceManager.GetString("LoadingDashboard", resourceCulture);
            }
        }
        
        internal static string LoadingScheduledTasks {
            get {
                return ResourceManager.GetString("LoadingScheduledTasks", resourceCulture);
            }
        }
        
        internal static string Minutes {
            get {
                return ResourceManager.GetString("Minutes", resourceCulture);
            }
        }
        
        internal static string NoProductsUpdated {
            get {
                return ResourceManager.GetString("NoProductsUpdated", resourceCulture);
            }
        }
        
        internal static string ProductsModifiedOnBothSides {
            get {
                return ResourceManager.GetString("ProductsModifiedOnBothSides", resourceCulture);
            }
        }
        
        internal static string ProductsSavedTo {
            get {
                return ResourceManager.GetString("ProductsSavedTo", resourceCulture);
            }
        }
        
        internal static string ProductsUpdated {
            get {
                return ResourceManager.GetString("ProductsUpdated", resourceCulture);
            }
        }
        
        internal static string ProfileDirectorySynchronized {
            get {
                return ResourceManager.GetString("ProfileDirectorySynchronized", resourceCulture);
            }
        }
        
        internal static string PromptDownloadProducts {
            get {
                return ResourceManager.GetString("PromptDownloadProducts", resourceCulture);
            }
        }
        
        internal static string PromptUploadProducts {
            get {
                return ResourceManager.GetString("PromptUploadProducts", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap QlmLogo {
            get {
                object obj = ResourceManager.GetObject("QlmLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Refresh {
            get {
                object obj = ResourceManager.GetObject("Refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SaveQuery {
            get {
                object obj = ResourceManager.GetObject("SaveQuery", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ScheduledTasks {
            get {
                object obj = ResourceManager.GetObject("ScheduledTasks", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Search {
            get {
                object obj = ResourceManager.GetObject("Search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string SearchCompleted {
            get {
                return ResourceManager.GetString("SearchCompleted", resourceCulture);
            }
        }
        
        internal static string ServerUpgradeRequested {
            get {
                return ResourceManager.GetString("ServerUpgradeRequested", resourceCulture);
            }
        }
        
        internal static string ServerUpgradeWarning {
            get {
                return ResourceManager.GetString("ServerUpgradeWarning", resourceCulture);
            }
        }
        
        internal static string ServerVersionOutdated {
            get {
                return ResourceManager.GetString("ServerVersionOutdated", resourceCulture);
            }
        }
        
        internal static string ServiceNotRunningMessage {
            get {
                return ResourceManager.GetString("ServiceNotRunningMessage", resourceCulture);
            }
        }
        
        internal static string ServiceStartModeMessage {
            get {
                return ResourceManager.GetString("ServiceStartModeMessage", resourceCulture);
            }
        }
        
        internal static string SynchronizingProducts {
            get {
                return ResourceManager.GetString("SynchronizingProducts", resourceCulture);
            }
        }
        
        internal static string UploadProducts {
            get {
                return ResourceManager.GetString("UploadProducts", resourceCulture);
            }
        }
    }
}
