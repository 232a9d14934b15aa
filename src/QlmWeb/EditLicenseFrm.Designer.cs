using System;

namespace QlmWeb
{
    partial class EditLicenseFrm
    {
        public void CountProps(Newtonsoft.Json.Linq.JToken obj, ref int count)
        {
            if (obj is Newtonsoft.Json.Linq.JObject)
            {
                foreach (Newtonsoft.Json.Linq.JProperty child in ((Newtonsoft.Json.Linq.JObject)obj).Properties())
                {
                    if (child.Value is Newtonsoft.Json.Linq.JValue)
                    {
                        count++;
                    }

                    if (child.Value is Newtonsoft.Json.Linq.JObject)
                    {
                        CountProps(child.Value, ref count);
                    }
                    if (child.Value is Newtonsoft.Json.Linq.JArray)
                    {
                        count++;
                        CountProps(child.Value, ref count);

                    }
                }
            }
            if (obj.GetType().Name == "JArray")
            {
                foreach (var child in (Newtonsoft.Json.Linq.JArray)obj)
                {
                    if ((child is Newtonsoft.Json.Linq.JObject) || (child is Newtonsoft.Json.Linq.JArray))
                    {
                        CountProps(child, ref count);
                    }

                }


            }
        }

        private void AddNodes(object jsonObj, DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            if (jsonObj is Newtonsoft.Json.Linq.JObject)
            {
                foreach (Newtonsoft.Json.Linq.JProperty child in ((Newtonsoft.Json.Linq.JObject)jsonObj).Properties())

                {
                   
                        DevExpress.XtraTreeList.Nodes.TreeListNode childNode1 = treeListUserData.AppendNode(null, node);
                        childNode1.SetValue("name", String.Format("{0} : {1}", child.Name, child.Value.ToString()));
                        childNode1.Tag = child;

                        if (child.Value is Newtonsoft.Json.Linq.JObject)
                        {
                            int count = 0;
                            CountProps(child.Value, ref count);
                            if (count > 0)
                                childNode1.SetValue("name", String.Format("{0} : [{1}]", child.Name, count));
                        }

                        AddNodes(child.Value, childNode1);
                }
            }
            else if (jsonObj is Newtonsoft.Json.Linq.JArray)
            {
                int index = 0;
                foreach (var element in (System.Collections.IEnumerable)jsonObj)
                {
                    var cname = "[" + index.ToString() + "]";
                    DevExpress.XtraTreeList.Nodes.TreeListNode childNode1 = treeListUserData.AppendNode(null, node);
                    childNode1.SetValue("name", String.Format(cname, element));
                    childNode1.Tag = element;
                    AddNodes(element, childNode1);
                    index++;
                }
            }
        }


        private void treeListUserData_CellValueChanging(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
        }

        private void treeListUserData_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
        var o = e.Node.Tag;
            if (o is Newtonsoft.Json.Linq.JProperty)

            {
                var child = (Newtonsoft.Json.Linq.JProperty)o;
                var val = child.Value.ToString();
                if (string.IsNullOrEmpty(val) || val.StartsWith("{"))
                {
                    return;
                }
                var arr = e.Value.ToString().Split(new[] { ':' }, 2);
                if (arr.Length < 2)
                {
                    return;
                }
                var text = arr[1].Trim();
                var oldValue = child.Value as Newtonsoft.Json.Linq.JValue;
                if (oldValue != null && oldValue.Type != Newtonsoft.Json.Linq.JTokenType.String)
                {
                    try
                    {
                        child.Value = Newtonsoft.Json.Linq.JToken.Parse(text);
                    }
                    catch (Newtonsoft.Json.JsonReaderException)
                    {
                        child.Value = text;
                    }
                }
                else
                {
                    child.Value = text;
                }
               var t1= Newtonsoft.Json.JsonConvert.SerializeObject(jsonUserdata);
                if (!string.IsNullOrEmpty(t1))
                {
                    txtUserData1.Text = t1;
                }
            }
           }
        private bool CanBeEdited(object property)
        {
            if (property is Newtonsoft.Json.Linq.JProperty)
            {
                var val = ((Newtonsoft.Json.Linq.JProperty)property).Value.ToString();
                if (string.IsNullOrEmpty(val) || val.StartsWith("{"))
                {
                    return false;
                }
                return true;

            }
            return false;
           
        }

        private void treeListUserData_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode node = this.treeListUserData.FocusedNode;

            e.Cancel = !CanBeEdited(node.Tag);
        }

        private void cboLicenseModel_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            try
            {
                if (!ValidateLicenseModel((QlmServerUtils.QlmLicenseModel)e.NewValue))
                {
                    e.Cancel = true;
                }
             
            }
            catch
            {
            }
        }

        public bool IsV6LicenseModel
        {
            get
            {
                bool isV6LicenseModel = false;
                QlmServerUtils.QlmLicenseModel lm = ((QlmServerUtils.QlmLicenseModel)cboLicenseModel.SelectedItem);
                if (lm!=null)
                {
                   return  QlmLicenseLib.QlmLicense.IsV6LicenseModel((QlmLicenseLib.ELicenseModel)lm.Id);
                }
                return isV6LicenseModel;

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
