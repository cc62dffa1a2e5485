using System;
using System.Collections.Generic;
using System.Linq;

abstract partial class NamedItemBase :
    DescriptorBase,
    IProjectItem,
    IDocumentNode,
    IBlockProvider
{
    private string _name;
    private static System.Drawing.Bitmap _icon;

    public abstract IEnumerable<NamedValueDescriptor> GetDescriptors();

    protected NamedItemBase(string description)
        : base("UpdateSourceWeb")
    {
        _name = description ?? throw new ArgumentNullException(nameof(description));
    }

    /// <summary>
    /// Null or empty names are rejected and the current name is kept.
    /// </summary>
    public void Rename(string uri)
    {
        if (string.IsNullOrEmpty(uri))
            throw new Exception("Could not set " + _name + " to target nothing. Please check machine.config for defects.");

        _name = uri;
    }

    public override TextKey GetRange()
    {
        return null;
    }

    public override string GetCaption()
    {
        return _name;
    }

    public override int GetChildCount()
    {
        return 0;
    }

    /// <summary>
    /// The icon is loaded once and shared by all instances, since the field is static.
    /// </summary>
    public override System.Drawing.Image GetIcon()
    {
        return _icon ?? (_icon = Images.GetImage10());
    }

    /// <summary>
    /// Every child must be a ChoiceValue; otherwise the cast throws when the sequence is
    /// enumerated.
    /// </summary>
    public IEnumerable<ChoiceValue> GetChildNodes()
    {
        return GetChildren().Cast<ChoiceValue>();
    }
}
