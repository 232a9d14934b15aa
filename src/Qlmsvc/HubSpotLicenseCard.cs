/*
 * Data classes describing a card made of result entries, each with labelled properties and
 * clickable actions. A result's property and action lists stay null until the first matching Add
 * call creates them. Actions are stored in one base-typed list, so each Add method writes a fixed
 * type string that tells the kinds apart.
 */
using System;
using System.Collections.Generic;
namespace Qlmsvc
{

    public class HubSpotLicenseCard
    {
        /// <summary>
        /// Starts as an empty list, so a card with no results still has a list rather than null.
        /// </summary>
        public List<HubSpotResult> results = new List<HubSpotResult>();
        

    }
    public class HubSpotResults
    {
        private List<HubSpotResult> results;
        

    }

    public class HubSpotResult
    {
        public int objectId = 0;
        public string? title = null;
        public string? link = null;
        public string? ticket_ype = null;
        public DateTime created;
        public string Status;
        public DateTime updated;
        /// <summary>
        /// Stays null until AddProperty runs; a result with no properties keeps it null.
        /// </summary>
        public List<HubSpotProperty> properties;
        public List<HubSpotAction> actions; // for now HubSpotActionIframe and HubSpotActionHook

        /// <summary>
        /// Appends a new entry on every call, without checking for an existing label, so two calls
        /// with the same label give two entries.
        /// </summary>
        public void AddProperty(string label, string dataType, string value)
        {
            if (properties == null)
            {
                properties = new List<HubSpotProperty>();
            }
            HubSpotProperty prop = new HubSpotProperty();
            properties.Add(prop);
            prop.label = label;
            prop.dataType = dataType;
            prop.value = value;
        }
        /// <summary>
        /// Sets type to "IFRAME" to mark the entry as an iframe action, and stores width and height
        /// exactly as given, with no range check.
        /// </summary>
        public void AddActionIframe(string uri, string label, int width, int height)
        {
            if (actions == null)
            {
                actions = new List<HubSpotAction>();
            }
            HubSpotActionIframe prop = new HubSpotActionIframe();
            actions.Add(prop);
            prop.type = "IFRAME";
            prop.label = label;
            prop.uri = uri;
            prop.width = width;
            prop.height = height;

        }
        /// <summary>
        /// Sets type to "CONFIRMATION_ACTION_HOOK"; the hook's width and height stay 0 and its
        /// associatedObjectProperties stay an empty list.
        /// </summary>
        public void AddActionHook(string uri, string label, string confirmationMessage, string confirmButtonText, string cancelButtonText, string httpMethod)
        {
            if (actions == null)
            {
                actions = new List<HubSpotAction>();
            }
            HubSpotActionHook prop = new HubSpotActionHook();
            actions.Add(prop);
            prop.type = "CONFIRMATION_ACTION_HOOK";
            prop.label = label;
            prop.uri = uri;
            prop.confirmationMessage = confirmationMessage;
            prop.confirmButtonText = confirmButtonText;
            prop.cancelButtonText = cancelButtonText;
            prop.httpMethod = httpMethod;

        }
    }

    public class HubSpotProperty
    {
        public string label = null;
        public string dataType = null;
        public string value = null;

    }

    /// <summary>
    /// Base type for the actions list, where the type string tells the subclasses apart.
    /// </summary>
    public class HubSpotAction
    {
        public string type = null;
        public string uri = null;
        public string label = null;

    }

    public class HubSpotActionIframe : HubSpotAction
    {
        public int width = 0;
        public int height = 0;
        

    }
    public class HubSpotActionHook : HubSpotAction
    {
        public int width = 0;
        public int height = 0;
        public string confirmationMessage;
        public string confirmButtonText;
        public string cancelButtonText;
        public string httpMethod;
        public List<HubSpotSssociatedObjectProperty> associatedObjectProperties = new List<HubSpotSssociatedObjectProperty>();

    }
    public class HubSpotSssociatedObjectProperty
    {
        private string value;


    }
}
