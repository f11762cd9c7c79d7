/*
 * Models one FHIR composition section. It keeps title, code, display and system strings alongside
 * a Composition.SectionComponent and a list of resource references. CreateSectionReference scans
 * attached files and builds references to those whose entry wraps a Basic resource tagged with a
 * given extension URI. Setting SectionComponent does not update the separate strings, and the
 * reverse holds too.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elmetro.Token;
using Hl7.Fhir.Model;

namespace Elmetro.Di.Api.Model.Referral
{ 
[Guid("06908EF7-064C-41D6-AB59-FEEF1D3AF033")]
public class HSection : Elmetro.Di.Api.Model.Abstract.AbstractResource
{
    #region [Private Member]

    private string title;
    private string code;
    private string display;
    private string system;
    private Hl7.Fhir.Model.Composition.SectionComponent sectionComponent;
    private List<ResourceReference> entry;

    #endregion

    #region [Public Property]

    public string Title
    {
        set { this.title = value; }
        get { return this.title; }
    }

    public string Code
    {
        set { this.code = value; }
        get { return this.code; }
    }

    public string Display
    {
        set { this.display = value; }
        get { return this.display; }
    }

    public List<ResourceReference> Entry
    {
        set { this.entry = value; }
        get { return this.entry; }
    }

    public Hl7.Fhir.Model.Composition.SectionComponent SectionComponent
    {
        set { this.sectionComponent = value; }
        get { return this.sectionComponent; }
    }

    public string System
    {
        set { this.system = value; }
        get { return this.system; }
    }
    #endregion
    #region [Public Method]

    /// <summary>
    /// Returns a new list and does not assign it to Entry; the caller stores it. Given three files,
    /// two of which wrap a Basic whose first extension URL equals extensionUri, the result holds
    /// two references in file order.
    /// </summary>
    public List<ResourceReference> CreateSectionReference(string extensionUri, HApndFile[] attfiles)
    {
        List<ResourceReference> entry = new List<ResourceReference>();
        foreach (HApndFile file in attfiles)
        {
            Bundle.EntryComponent resEc = file.EntryComponent;

            // Only the first extension is compared, so a Basic carrying the URI at a later index
            // is skipped, as are all non-Basic resources.
            if (resEc.Resource is Basic && (resEc.Resource as Basic).Extension[0].Url == extensionUri)
            {
                // The reference string comes straight from file.Referenced, so it must already
                // point to that file's entry for the section to resolve it.
                entry.Add(new ResourceReference()
                {
                    Reference = file.Referenced
                });
            }
        }

        return entry;
    }
    #endregion
}
}
