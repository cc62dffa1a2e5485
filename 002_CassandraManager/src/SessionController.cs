using System;
using System.Text;

/// <summary>
/// Controlador del diálogo que pide un nombre y un valor y los entrega como token
/// </summary>
internal sealed class SessionController : ActionBase2, IReportSource2, IViewBase {
  //---------------------------------------------------------------
  // Fields
  //---------------------------------------------------------------
  private ObservableText fHeader;
  private ObservableText fFooter;
  private event ModelHandler? fOnModelChanged;
  private readonly IErrorReporter fErrorReporter;
  //---------------------------------------------------------------
  // Constructor de la clase
  //---------------------------------------------------------------
  /// <summary>
  /// Constructor de la clase 
  /// </summary>
  /// <param name="iErrorReporter">Receptor de los errores</param>
  public SessionController(IErrorReporter iErrorReporter) {
    // The reporter is required because Hide routes every failure through it.
    if (iErrorReporter == null) {
      throw new ArgumentNullException("Invalid data to On Busy Changed implementation: Null object not allowed");
    }
    fErrorReporter = iErrorReporter;

    SetHeader(new ObservableText());
    // Accept is re-evaluated whenever either text changes, so it stays enabled only while both
    // name and value are non-empty.
    GetHeader().Subscribe(new Callback<string>((string iText) => {
      UpdateCanExecute();
    }));
    SetFooter(new ObservableText());
    GetFooter().Subscribe(new Callback<string>(OnFooterChanged));
  }
  //---------------------------------------------------------------
  // Public methods.
  //---------------------------------------------------------------
  /// <summary>
  /// Inicializa el nombre y muestra la vista
  /// </summary>
  public void Open(string iName) {
    // The iName argument is not used; the name text is always preset from the string table.
    GetHeader().SetValue(EmbeddedStringTable.GetString(1324720461));
    // Called explicitly because the footer may already be empty or filled when the dialog opens.
    UpdateCanExecute();
    Show();
  }
  //---------------------------------------------------------------
  /// <summary>
  /// Entrega el token a los suscriptores y cierra la vista
  /// </summary>
  public override void Hide() {
    try {
      StringToken token = BuildToken();
      // Throws if no handler was added with AddFilter; that exception is caught and reported, and
      // the view stays open.
      fOnModelChanged!.Invoke(token);
      // The view is closed only after the token has been delivered successfully.
      Close();
    } catch (Exception ex) {
      fErrorReporter.ReportError(ex);
    }
  }
  //---------------------------------------------------------------
  protected override bool CanRun() {
    return true;
  }
  //---------------------------------------------------------------
  private StringToken BuildToken() {
    StringToken token = new StringToken(GetHeader().GetValue());
    token.SetValue(GetFooter().GetValue());
    return token;
  }
  //---------------------------------------------------------------
  private void UpdateCanExecute() {
    GetAcceptCommand().SetEnabled(!GetHeader().IsEmpty() && !GetFooter().IsEmpty());
  }
  //---------------------------------------------------------------
  private void OnFooterChanged(string iText)
  {
    UpdateCanExecute();
  }
  //---------------------------------------------------------------
  // Métodos de acceso a propiedades
  //---------------------------------------------------------------
  /// <summary>
  /// Texto del nombre
  /// </summary>
  public ObservableText GetHeader() {
    return fHeader;
  }
  private void SetHeader(ObservableText iValue) {
    fHeader = iValue;
  }
  //---------------------------------------------------------------
  /// <summary>
  /// Texto del valor
  /// </summary>
  public ObservableText GetFooter() {
    return fFooter;
  }
  private void SetFooter(ObservableText iValue) {
    fFooter = iValue;
  }
  //---------------------------------------------------------------
  public void AddFilter(ModelHandler iHandler)
  {
    fOnModelChanged += iHandler;
  }
  public void RemoveFilter(ModelHandler iHandler)
  {
    fOnModelChanged -= iHandler;
  }
  //---------------------------------------------------------------
} // ~ class
