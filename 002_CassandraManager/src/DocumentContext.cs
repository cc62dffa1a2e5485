/*
 * Pairs a required document node with its settings. The constructor rejects a null document but
 * accepts null settings, and both values stay fixed after construction because the setters are
 * private.
 */
using System;

internal sealed class DocumentContext
{
    private IDocumentNode fDocument;
    private DocumentSettings fSettings;

    public DocumentContext(IDocumentNode document, DocumentSettings settings)
    {
        if (document == null)
            throw new ArgumentNullException(nameof(document));

        SetDocument(document);
        SetSettings(settings);
    }

    public IDocumentNode GetDocument()
    {
        return fDocument;
    }

    private void SetDocument(IDocumentNode document)
    {
        fDocument = document;
    }

    public DocumentSettings GetSettings()
    {
        return fSettings;
    }

    private void SetSettings(DocumentSettings settings)
    {
        fSettings = settings;
    }
}
