/*
 * Builds the text of an exportable PowerScript user object (.sru) that wraps one .NET class chosen
 * in a preview tree. The static entry point reads the class model from the root node's Tag and
 * creates a generator instance. It then fills that instance's fields in a fixed order: instance
 * variables and any helper functions for the chosen mode, one wrapper per child node, and last the
 * header and tail. UserObjectScript then joins the stored pieces into one string. The view model's
 * package and try/catch flags pick one of three output styles, and each style emits different
 * variables, helpers and wrapper bodies.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    /// <summary>
    /// Generation .Net class to su file
    /// </summary>
    internal class PBUserObjectGenerator
    {
        #pragma warning disable
        /// <summary>
        /// PBUserObjectGenerator class header
        /// </summary>
        private string _generatorHead;
        /// <summary>
        /// variable
        /// </summary>
        private string _generatorVariable;
        /// <summary>
        /// declared function
        /// </summary>
        private IList<string> _generatorDeclareFunctions;
        /// <summary>
        /// defined functions
        /// </summary>
        private IList<string> _generatorDefinitionFunctions;
        /// <summary>
        /// End
        /// </summary>
        private string _generatorTail;
        /// <summary>
        /// defined events
        /// </summary>
        private IList<string> _generatorDefinitionEvent;
        /// <summary>
        /// declared events
        /// </summary>
        private IList<string> _generatorDeclareEvent;
        /// <summary>
        /// Lower-cased object name, written into the export header, both type blocks, the global
        /// variable line and the create/destroy handlers, so every part of the script names the
        /// same type.
        /// </summary>
        private readonly string _objectName;
        /// <summary>
        /// Assembly path copied from viewModel.FileName; it becomes the quoted default of
        /// is_assemblypath in every variable block, with no escaping of quotes inside it.
        /// </summary>
        private readonly string _assemblyPath;
        /// <summary>
        /// Full .NET class name, taken from the root model's ClassFull, that becomes the quoted
        /// default of is_classname.
        /// </summary>
        private readonly string _className;
        /// <summary>
        /// Kept so that each Set* method can read the mode flags, argument-prefix choice and target
        /// runtime while it builds its text.
        /// </summary>
        private readonly DotNetGeneratorViewModel _viewModel;
        #pragma warning restore


        /// <summary>
        /// Generator Su file
        /// </summary>
        /// <param name="treeViewPreView">Preview TreeView</param>
        /// <param name="viewModel"></param>
        /// <returns>Su file content</returns>
        public static string GeneratorSingleUserOject(TreeNode treeViewPreView, DotNetGeneratorViewModel viewModel)
        {
            // The root node's Tag must hold a PBObjectModel and each child's Tag a
            // PBFunctionModel; any other type makes these casts throw InvalidCastException.
            var classModel = (PBObjectModel)treeViewPreView.Tag;
            // Name is prefix + class name + suffix, lower-cased; e.g. PrefixClass "n_", Name
            // "Calc" and Suffix "Svc" give "n_calcsvc".
            var userObjectName = (viewModel.PrefixClass + classModel.Name + classModel.Suffix).ToLower();

            // The constructor is private, so this method is the only way to build and fill an
            // instance.
            var pbUserObjectGenerator = new PBUserObjectGenerator(userObjectName, classModel.ClassFull, viewModel);

            // Exactly one of the three variable builders runs on each path, so _generatorVariable
            // is always set before UserObjectScript reads it. The plain, non-package path adds no
            // helper functions at all.
            if (viewModel.IsPackAgeObject)
            {
                // Try/catch mode adds the ue_error event plus eight helper functions. Wrappers in
                // this mode call of_SignalError, of_SetDotNETError and of_createOnDemand, so these
                // helpers must all be present.
                if (viewModel.IsTryCatch)
                {
                    // Must run before SetGeneratorHead, because the header copies
                    // _generatorDeclareEvent into the type block when it is built.
                    pbUserObjectGenerator.SetErrorEvent();
                    pbUserObjectGenerator.SetTrycathVariables();
                    pbUserObjectGenerator.SetTrycatSeterrorhandler();
                    pbUserObjectGenerator.SetTrycatSignalerror();
                    pbUserObjectGenerator.SetTrycatSetdotneterror();
                    pbUserObjectGenerator.SetReseterror();
                    pbUserObjectGenerator.SetTrycatchCreateondemand();
                    pbUserObjectGenerator.SetTrycatshSetAssemblyerror();
                    pbUserObjectGenerator.SetTrycatGetewrrorhandler();
                    pbUserObjectGenerator.SetTrycatResetErrorhandler();
                }
                else
                {
                    // Include mode adds only three helpers: of_setassemblyerror, of_reseterror and
                    // of_createondemand. Its wrappers and its of_createondemand never call
                    // of_SignalError, which this mode does not emit.
                    pbUserObjectGenerator.SetIncludeVariables();
                    pbUserObjectGenerator.SetIncludeSetAssemblyerror();
                    pbUserObjectGenerator.SetReseterror();
                    pbUserObjectGenerator.SetIncludeCreateondemand();
                }
            }
            else
                pbUserObjectGenerator.SetSimpleVariables();

            // Only the direct children of the root are read; each child stands for one .NET
            // member, and deeper nodes are ignored.
            var tvNodes = treeViewPreView.Nodes;

            // Each wrapper's prototype and body are added to the two lists in the same call, so
            // prototypes and definitions come out in the same order, after the helper functions.
            for (var t = 0; t < tvNodes.Count; t++)
            {
                var tvNode = tvNodes[t];
                // Helper functions were queued before this loop runs, so their definitions come
                // before the wrappers in the output.
                var functionModel = (PBFunctionModel)tvNode.Tag;
                pbUserObjectGenerator.SetFunction(functionModel);
            }
            // Header and tail go last. The header depends on the event list being complete, and
            // the tail only needs _objectName.
            pbUserObjectGenerator.SetGeneratorHead();
            pbUserObjectGenerator.SetTail();

            // The result joins the stored pieces only; nothing is written to disk here.
            return pbUserObjectGenerator.UserObjectScript();
        }

        /// <summary>
        /// Uses the same two flags as the entry point, so each wrapper style matches the variables
        /// and helpers that were emitted for its mode.
        /// </summary>
        private void SetFunction(PBFunctionModel functionModel)
        {
            // Package + try/catch wraps the call in Try/Catch, package alone guards it with
            // of_createOnDemand, and the non-package path emits a bare call.
            if (_viewModel.IsPackAgeObject)
            {
                if (_viewModel.IsTryCatch)
                    SetTrycatchFunction(functionModel);
                else
                    SetIncludeFunction(functionModel);
            }
            else
                SetSimpleFunction(functionModel);
            return;
        }


        /// <summary>
        /// PBUserObjectGenerator
        /// </summary>
        /// <param name="objectName">Object name</param>
        /// <param name="className">Specify the .NET class name defined in the assembly</param>
        /// <param name="viewModel"></param>
        private PBUserObjectGenerator(string objectName, string className, DotNetGeneratorViewModel viewModel)
        {
            // Starts the four lists empty. The head, variable and tail strings stay null until
            // their Set* methods run.
            _generatorDeclareFunctions = new List<string>();
            _generatorDefinitionFunctions = new List<string>();
            _generatorDeclareEvent = new List<string>();
            _generatorDefinitionEvent = new List<string>();

            // Stored once and not reassigned, so every emitted fragment uses the same name, path
            // and class.
            _objectName = objectName;
            // The assembly path comes from the view model, not from the class model.
            _assemblyPath = viewModel.FileName;
            _className = className;
            _viewModel = viewModel;
        }

        /// <summary>
        /// Builds the Su file content
        /// </summary>
        /// <returns></returns>
        private string UserObjectScript()
        {
            // Output order: header, type variables, forward prototypes, event bodies, function
            // bodies, tail. Prototypes must come before the bodies they declare.
            var scriptContent = new StringBuilder();

            // StringBuilder.AppendLine with a null string writes only a line break, so a missing
            // piece would leave an empty line rather than throw.
            scriptContent.AppendLine(_generatorHead);

            // The variable block ends with "end variables"; AppendLine adds one more break after
            // it.
            scriptContent.AppendLine(_generatorVariable);

            // Every declaration, helpers first and then wrappers, goes into this one prototypes
            // block, which is how the emitted code can call functions defined further down.
            scriptContent.AppendLine("forward prototypes");

            foreach (string function in _generatorDeclareFunctions)
            {
                scriptContent.AppendLine(function);
            }

            scriptContent.AppendLine("end prototypes");

            scriptContent.AppendLine();

            // Only try/catch mode adds an event body here (ue_error); in the other modes this list
            // is empty and only the blank lines remain.
            foreach (string pbEvent in _generatorDefinitionEvent)
            {
                scriptContent.AppendLine(pbEvent);
            }

            scriptContent.AppendLine();

            // One blank line follows each function body to separate the definitions.
            foreach (string function in _generatorDefinitionFunctions)
            {
                scriptContent.AppendLine(function);
                scriptContent.AppendLine();
            }
            // The tail holds the create/destroy handlers and closes the script.
            scriptContent.AppendLine(_generatorTail);
            return scriptContent.ToString();
        }

        /// <summary>
        /// Reads _generatorDeclareEvent, so it must run after every method that adds events; the
        /// entry point calls it after all Set* calls.
        /// </summary>
        private void SetGeneratorHead()
        {
            var generatorHeadBuilder = new StringBuilder();
            // Export header line, e.g. "$PBExportHeader$n_calcsvc.sru" for the object name
            // "n_calcsvc".
            generatorHeadBuilder.AppendFormat("$PBExportHeader${0}.sru", _objectName).AppendLine();
            generatorHeadBuilder.AppendFormat("forward").AppendLine();
            // Forward declaration of the type with an empty body; the full type block follows
            // below.
            generatorHeadBuilder.AppendFormat("global type {0} from dotnetobject", _objectName).AppendLine();
            generatorHeadBuilder.AppendFormat("end type").AppendLine();
            generatorHeadBuilder.AppendFormat("end forward").AppendLine();
            generatorHeadBuilder.AppendLine();
            // Second, full type block that inherits from dotnetobject and holds any event
            // declarations.
            generatorHeadBuilder.AppendFormat("global type {0} from dotnetobject", _objectName).AppendLine();
            // With no events, as in the simple and include modes, the type block holds nothing
            // between its two lines.
            if(_generatorDeclareEvent.Count > 0)
            {
                foreach (string decleanEvent in _generatorDeclareEvent)
                {
                    generatorHeadBuilder.AppendLine(decleanEvent);
                }
            }
            generatorHeadBuilder.AppendFormat("end type").AppendLine();
            // Declares a global variable with the same name as its type, e.g. "global n_calcsvc
            // n_calcsvc".
            generatorHeadBuilder.AppendFormat("global {0} {0}", _objectName).AppendLine();
            generatorHeadBuilder.AppendLine();
            _generatorHead = generatorHeadBuilder.ToString();
        }

        /// <summary>
        /// Simple-mode variables: only the assembly path and class name, with no error state and no
        /// creation flag.
        /// </summary>
        private void SetSimpleVariables()
        {
            var variableBuilder = new StringBuilder();
            variableBuilder.AppendLine("type variables");
            variableBuilder.AppendLine();
            variableBuilder.AppendLine("PUBLIC:");
            // The path is quoted as given; a path that contains a double quote would end the
            // emitted string early.
            variableBuilder.AppendFormat("String is_assemblypath = \"{0}\"",_assemblyPath).AppendLine();
            variableBuilder.AppendFormat("String is_classname = \"{0}\"",_className).AppendLine();
            variableBuilder.AppendLine("end variables");
            _generatorVariable = variableBuilder.ToString();
        }

        /// <summary>
        /// Include-mode variables add the error constants, the last-error fields and
        /// ib_objectCreated, which the include helpers read and write.
        /// </summary>
        private void SetIncludeVariables()
        {
            var variableBuilder = new StringBuilder();
            variableBuilder.AppendLine("type variables");
            variableBuilder.AppendLine();
            variableBuilder.AppendLine("PUBLIC:");
            variableBuilder.AppendFormat("String is_assemblypath = \"{0}\"", _assemblyPath).AppendLine();
            variableBuilder.AppendFormat("String is_classname = \"{0}\"",_className).AppendLine();
            variableBuilder.AppendLine();
            // These constants are the error types passed to of_SetAssemblyError; SUCCESS is also
            // what of_ResetError restores.
            variableBuilder.AppendLine("/*      Error types       */");
            variableBuilder.AppendLine("Constant Int SUCCESS        =  0 // No error since latest reset");
            variableBuilder.AppendLine("Constant Int LOAD_FAILURE   = -1 // Failed to load assembly");
            variableBuilder.AppendLine("Constant Int CREATE_FAILURE = -2 // Failed to create .NET object");
            variableBuilder.AppendLine("Constant Int CALL_FAILURE   = -3 // Call to .NET function failed");
            variableBuilder.AppendLine();
            variableBuilder.AppendLine("/* Latest error -- Public reset via of_ResetError */");
            // PRIVATEWRITE fields can be read by callers but set only inside the object, through
            // of_SetAssemblyError and of_ResetError.
            variableBuilder.AppendLine("PRIVATEWRITE Long il_ErrorType   ");
            variableBuilder.AppendLine("PRIVATEWRITE Long il_ErrorNumber ");
            variableBuilder.AppendLine("PRIVATEWRITE String is_ErrorText ");
            variableBuilder.AppendLine();
            variableBuilder.AppendLine("PRIVATE:");
            variableBuilder.AppendLine("/*  .NET object creation */");
            // ib_objectCreated stays false until of_createOnDemand succeeds; after that, later
            // calls skip the load and create steps.
            variableBuilder.AppendLine("Boolean ib_objectCreated");
            variableBuilder.AppendLine("end variables");
            _generatorVariable = variableBuilder.ToString();
        }
        
        /// <summary>
        /// Try/catch variables: the include set plus ib_CrashOnException and the error-handler pair
        /// used by of_SignalError and the handler get/set/reset helpers.
        /// </summary>
        private void SetTrycathVariables()
        {
            var variableBuilder = new StringBuilder();
            variableBuilder.AppendLine("type variables");
            variableBuilder.AppendLine();
            variableBuilder.AppendLine("PUBLIC:");
            variableBuilder.AppendFormat("String is_assemblypath = \"{0}\"", _assemblyPath).AppendLine();
            variableBuilder.AppendFormat("String is_classname = \"{0}\"", _className).AppendLine();
            variableBuilder.AppendLine();
            variableBuilder.AppendLine("/* Exception handling -- Indicates how proxy handles .NET exceptions */");
            // When set to True, each wrapper's Catch rethrows the runtimeerror before it records
            // or signals anything.
            variableBuilder.AppendLine("Boolean ib_CrashOnException = False");
            variableBuilder.AppendLine();
            variableBuilder.AppendLine("/*      Error types       */");
            variableBuilder.AppendLine("Constant Int SUCCESS        =  0 // No error since latest reset");
            variableBuilder.AppendLine("Constant Int LOAD_FAILURE   = -1 // Failed to load assembly");
            variableBuilder.AppendLine("Constant Int CREATE_FAILURE = -2 // Failed to create .NET object");
            variableBuilder.AppendLine("Constant Int CALL_FAILURE   = -3 // Call to .NET function failed");
            variableBuilder.AppendLine();
            variableBuilder.AppendLine("/* Latest error -- Public reset via of_ResetError */");
            variableBuilder.AppendLine("PRIVATEWRITE Long il_ErrorType   ");
            variableBuilder.AppendLine("PRIVATEWRITE Long il_ErrorNumber ");
            variableBuilder.AppendLine("PRIVATEWRITE String is_ErrorText ");
            variableBuilder.AppendLine();
            variableBuilder.AppendLine("PRIVATE:");
            variableBuilder.AppendLine("/*  .NET object creation */");
            variableBuilder.AppendLine("Boolean ib_objectCreated");
            variableBuilder.AppendLine();
            // The handler object and event name are set together by of_SetErrorHandler and cleared
            // together by of_ResetErrorHandler.
            variableBuilder.AppendLine("/* Error handler -- Public access via of_SetErrorHandler/of_ResetErrorHandler/of_GetErrorHandler");
            variableBuilder.AppendLine("    Triggers \"ue_Error\" event for each error when no current error handler */");
            variableBuilder.AppendLine("PowerObject ipo_errorHandler // Each error triggers <ErrorHandler, ErrorEvent>");
            variableBuilder.AppendLine("String is_errorEvent");
            variableBuilder.AppendLine("end variables");
            _generatorVariable = variableBuilder.ToString();
        }

        /// <summary>
        /// Include-mode version, declared public; the try/catch version below has the same body but
        /// is declared private.
        /// </summary>
        private void SetIncludeSetAssemblyerror()
        {
            // The same string is used as the prototype and, with ";" added, as the first line of
            // the definition, so the two cannot drift apart.
            var declareFunction = "public subroutine of_setassemblyerror (long al_errortype, string as_actiontext, long al_errornumber, string as_errortext)";
            _generatorDeclareFunctions.Add(declareFunction);


            var sbDefinitionFunction = new StringBuilder();

            sbDefinitionFunction.AppendLine(declareFunction + ";");
            sbDefinitionFunction.AppendLine("//*----------------------------------------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine("//* PRIVATE of_setAssemblyError");
            sbDefinitionFunction.AppendLine("//* Sets error description for specified error condition report by an assembly function");
            sbDefinitionFunction.AppendLine("//*");
            sbDefinitionFunction.AppendLine("//* Error description layout");
            sbDefinitionFunction.AppendLine("//* \t\t| <actionText> failed.<EOL>");
            sbDefinitionFunction.AppendLine("//* \t\t| Error Number: <errorNumber><EOL>");
            sbDefinitionFunction.AppendLine("//* \t\t| Error Text: <errorText> (*)");
            sbDefinitionFunction.AppendLine("//*  (*): Line skipped when <ErrorText> is empty");
            sbDefinitionFunction.AppendLine("//*----------------------------------------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("/*    Format description */");
            sbDefinitionFunction.AppendLine("String ls_error");
            // Builds the message in lines; e.g. action "Create MyLib.Calc", number -2 and empty
            // text give "Create MyLib.Calc failed.~r~nError Number: -2." with no Error Text line.
            sbDefinitionFunction.AppendLine("ls_error = as_actionText + \" failed.~r~n\"");
            sbDefinitionFunction.AppendLine("ls_error += \"Error Number: \" + String(al_errorNumber) + \".\"");
            // Trim keeps a text made only of spaces from adding an empty "Error Text:" line.
            sbDefinitionFunction.AppendLine("If Len(Trim(as_errorText)) > 0 Then");
            sbDefinitionFunction.AppendLine("\tls_error += \"~r~nError Text: \" + as_errorText");
            sbDefinitionFunction.AppendLine("End If");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("/*  Retain state in instance variables */");
            // Type, number and formatted text are stored together so the three last-error fields
            // always describe the same failure.
            sbDefinitionFunction.AppendLine("This.il_ErrorType = al_errorType");
            sbDefinitionFunction.AppendLine("This.is_ErrorText = ls_error");
            sbDefinitionFunction.AppendLine("This.il_ErrorNumber = al_errorNumber");
            sbDefinitionFunction.AppendLine("end subroutine");
            _generatorDefinitionFunctions.Add(sbDefinitionFunction.ToString());
        }

        /// <summary>
        /// Private in this mode; it is called from of_createOnDemand when the load or create step
        /// fails.
        /// </summary>
        private void SetTrycatshSetAssemblyerror()
        {
            // Shares its parameter list with the include version, so both forms of
            // of_createOnDemand call it in the same way.
            var declareFunction = "private subroutine of_setassemblyerror (long al_errortype, string as_actiontext, long al_errornumber, string as_errortext)";
            _generatorDeclareFunctions.Add(declareFunction);


            var sbDefinitionFunction = new StringBuilder();

            sbDefinitionFunction.AppendLine(declareFunction + ";");
            sbDefinitionFunction.AppendLine("//*----------------------------------------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine("//* PRIVATE of_setAssemblyError");
            sbDefinitionFunction.AppendLine("//* Sets error description for specified error condition report by an assembly function");
            sbDefinitionFunction.AppendLine("//*");
            sbDefinitionFunction.AppendLine("//* Error description layout");
            sbDefinitionFunction.AppendLine("//* \t\t| <actionText> failed.<EOL>");
            sbDefinitionFunction.AppendLine("//* \t\t| Error Number: <errorNumber><EOL>");
            sbDefinitionFunction.AppendLine("//* \t\t| Error Text: <errorText> (*)");
            sbDefinitionFunction.AppendLine("//*  (*): Line skipped when <ErrorText> is empty");
            sbDefinitionFunction.AppendLine("//*----------------------------------------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("/*    Format description */");
            sbDefinitionFunction.AppendLine("String ls_error");
            sbDefinitionFunction.AppendLine("ls_error = as_actionText + \" failed.~r~n\"");
            sbDefinitionFunction.AppendLine("ls_error += \"Error Number: \" + String(al_errorNumber) + \".\"");
            sbDefinitionFunction.AppendLine("If Len(Trim(as_errorText)) > 0 Then");
            sbDefinitionFunction.AppendLine("\tls_error += \"~r~nError Text: \" + as_errorText");
            sbDefinitionFunction.AppendLine("End If");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("/*  Retain state in instance variables */");
            sbDefinitionFunction.AppendLine("This.il_ErrorType = al_errorType");
            sbDefinitionFunction.AppendLine("This.is_ErrorText = ls_error");
            sbDefinitionFunction.AppendLine("This.il_ErrorNumber = al_errorNumber");
            sbDefinitionFunction.AppendLine("end subroutine");
            _generatorDefinitionFunctions.Add(sbDefinitionFunction.ToString());
        }

        /// <summary>
        /// Returns the registered handler through two ref parameters, so a caller can save it and
        /// later restore it with of_SetErrorHandler.
        /// </summary>
        private void SetTrycatGetewrrorhandler()
        {
            // The prototype declares both parameters ref, which the assignments in the body need
            // in order to reach the caller.
            var declareFunction = "public subroutine of_geterrorhandler (ref powerobject apo_currenthandler,ref string as_currentevent)";
            _generatorDeclareFunctions.Add(declareFunction);

            var sbDefinitionFunction = new StringBuilder();

            sbDefinitionFunction.AppendLine(declareFunction + ";");
            sbDefinitionFunction.AppendLine("//*-------------------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine("//* PUBLIC of_GetErrorHandler");
            sbDefinitionFunction.AppendLine("//* Return as REF-parameters current error handler (incl. event)");
            sbDefinitionFunction.AppendLine("//*-------------------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine();
            // Copies out the stored values unchanged, including null after of_ResetErrorHandler
            // has run.
            sbDefinitionFunction.AppendLine("apo_currentHandler = This.ipo_errorHandler");
            sbDefinitionFunction.AppendLine("as_currentEvent = This.is_errorEvent");
            sbDefinitionFunction.AppendLine("end subroutine");

            _generatorDefinitionFunctions.Add(sbDefinitionFunction.ToString());
        }

        /// <summary>
        /// Clears the handler so that of_SignalError falls back to the object's own ue_Error event.
        /// </summary>
        private void SetTrycatResetErrorhandler()
        {
            var declareFunction = "public subroutine of_reseterrorhandler ()";
            _generatorDeclareFunctions.Add(declareFunction);

            var sbDefinitionFunction = new StringBuilder();

            sbDefinitionFunction.AppendLine(declareFunction + ";");
            sbDefinitionFunction.AppendLine("//*---------------------------------------------------*/");
            sbDefinitionFunction.AppendLine("//* PUBLIC of_ResetErrorHandler");
            sbDefinitionFunction.AppendLine("//* Removes current error handler (incl. event)");
            sbDefinitionFunction.AppendLine("//*---------------------------------------------------*/");
            sbDefinitionFunction.AppendLine();
            // Both fields are set to null; of_SignalError then finds no defined handler.
            sbDefinitionFunction.AppendLine("SetNull(This.ipo_errorHandler)");
            sbDefinitionFunction.AppendLine("SetNull(This.is_errorEvent)");
            sbDefinitionFunction.AppendLine("end subroutine");

            _generatorDefinitionFunctions.Add(sbDefinitionFunction.ToString());
        }

        /// <summary>
        /// Emitted in both package modes, because each form of of_createOnDemand calls
        /// of_ResetError first.
        /// </summary>
        private void SetReseterror()
        {
            var declareFunction = "public subroutine of_reseterror ()";
            _generatorDeclareFunctions.Add(declareFunction);

            var sbDefinitionFunction = new StringBuilder();

            sbDefinitionFunction.AppendLine(declareFunction + ";");
            sbDefinitionFunction.AppendLine("//*--------------------------------------------*/");
            sbDefinitionFunction.AppendLine("//* PUBLIC of_ResetError");
            sbDefinitionFunction.AppendLine("//* Clears previously registered error");
            sbDefinitionFunction.AppendLine("//*--------------------------------------------*/");
            sbDefinitionFunction.AppendLine();
            // Type returns to SUCCESS (0), the text to an empty string rather than null, and the
            // number to 0.
            sbDefinitionFunction.AppendLine("This.il_ErrorType = This.SUCCESS");
            sbDefinitionFunction.AppendLine("This.is_ErrorText = ''");
            sbDefinitionFunction.AppendLine("This.il_ErrorNumber = 0");
            sbDefinitionFunction.AppendLine("end subroutine");

            _generatorDefinitionFunctions.Add(sbDefinitionFunction.ToString());
        }

        /// <summary>
        /// Include-mode lazy creation: it loads the assembly and creates the .NET instance once,
        /// recording an error and returning False on failure but not signalling.
        /// </summary>
        private void SetIncludeCreateondemand()
        {
            var declareFunction = "public function boolean of_createondemand ()";
            _generatorDeclareFunctions.Add(declareFunction);

            var sbDefinitionFunction = new StringBuilder();

            sbDefinitionFunction.AppendLine(declareFunction + ";");
            sbDefinitionFunction.AppendLine("//*--------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine("//*  PUBLIC   of_createOnDemand( )");
            sbDefinitionFunction.AppendLine("//*  Return   True:  .NET object created");
            sbDefinitionFunction.AppendLine("//*               False: Failed to create .NET object");
            sbDefinitionFunction.AppendLine("//*  Loads .NET assembly and creates instance of .NET class.");
            // The doc text in the emitted body follows the view model's TargetNetType.
            if (_viewModel.TargetNetType == TargetNetType.Framework)
                sbDefinitionFunction.AppendLine("//*  Uses .NET Framework when loading .NET assembly.");
            else
                sbDefinitionFunction.AppendLine("//*  Uses .NET Core when loading .NET assembly.");
            sbDefinitionFunction.AppendLine("//*  Signals error If an error occurs.");
            sbDefinitionFunction.AppendLine("//*  Resets any prior error when load + create succeeds.");
            sbDefinitionFunction.AppendLine("//*--------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine();
            // The error is reset before the ib_objectCreated check, so even a call that finds the
            // object already created clears any earlier error.
            sbDefinitionFunction.AppendLine("This.of_ResetError( )");
            // Once creation succeeds, this early return skips the assembly load on every later
            // wrapper call.
            sbDefinitionFunction.AppendLine("If This.ib_objectCreated Then Return True // Already created => DONE");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("Long ll_status ");
            sbDefinitionFunction.AppendLine("String ls_action");
            sbDefinitionFunction.AppendLine();
            if (_viewModel.TargetNetType == TargetNetType.Framework)
                sbDefinitionFunction.AppendLine("/* Load assembly using .NET Framework */");
            else
                sbDefinitionFunction.AppendLine("/* Load assembly using .NET Core */");
            // ls_action names the step that is running, so a failure message reads e.g. "Load
            // <path> failed.".
            sbDefinitionFunction.AppendLine("ls_action = 'Load ' + This.is_AssemblyPath");
            sbDefinitionFunction.AppendLine("DotNetAssembly lnv_assembly");
            sbDefinitionFunction.AppendLine("lnv_assembly = Create DotNetAssembly");
            if (DotNetSettings.TargetNetType == TargetNetType.Framework)
                sbDefinitionFunction.AppendLine("ll_status = lnv_assembly.LoadWithDotNetFramework(This.is_AssemblyPath)");
            else
                sbDefinitionFunction.AppendLine("ll_status = lnv_assembly.LoadWithDotNetCore(This.is_AssemblyPath)");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("/* Abort when load fails */");
            // Any status other than 1 counts as a failure; the status is stored as the error
            // number and the assembly's ErrorText as the error text.
            sbDefinitionFunction.AppendLine("If ll_status <> 1 Then");
            sbDefinitionFunction.AppendLine("\tThis.of_SetAssemblyError(This.LOAD_FAILURE, ls_action, ll_status, lnv_assembly.ErrorText)");
            sbDefinitionFunction.AppendLine("\tReturn False // Load failed => ABORT");
            sbDefinitionFunction.AppendLine("End If");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("/*   Create .NET object */");
            sbDefinitionFunction.AppendLine("ls_action = 'Create ' + This.is_ClassName");
            // Passing This makes the new .NET instance bind to this proxy object, which is what
            // lets the wrappers call its members.
            sbDefinitionFunction.AppendLine("ll_status = lnv_assembly.CreateInstance(is_ClassName, This)");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("/* Abort when create fails */");
            sbDefinitionFunction.AppendLine("If ll_status <> 1 Then");
            sbDefinitionFunction.AppendLine("\tThis.of_SetAssemblyError(This.CREATE_FAILURE, ls_action, ll_status, lnv_assembly.ErrorText)");
            sbDefinitionFunction.AppendLine("\tReturn False // Load failed => ABORT");
            sbDefinitionFunction.AppendLine("End If");
            sbDefinitionFunction.AppendLine();
            // Set only after both steps return 1, so a failed attempt is retried on the next
            // wrapper call.
            sbDefinitionFunction.AppendLine("This.ib_objectCreated = True");
            sbDefinitionFunction.AppendLine("Return True");
            sbDefinitionFunction.AppendLine("end function");

            _generatorDefinitionFunctions.Add(sbDefinitionFunction.ToString());
        }

        /// <summary>
        /// Same as the include version, except that it also calls of_SignalError after each
        /// failure, so a registered handler or ue_Error is notified.
        /// </summary>
        private void SetTrycatchCreateondemand()
        {
            var declareFunction = "public function boolean of_createondemand ()";
            _generatorDeclareFunctions.Add(declareFunction);

            var sbDefinitionFunction = new StringBuilder();

            sbDefinitionFunction.AppendLine(declareFunction + ";");
            sbDefinitionFunction.AppendLine("//*--------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine("//*  PUBLIC   of_createOnDemand( )");
            sbDefinitionFunction.AppendLine("//*  Return   True:  .NET object created");
            sbDefinitionFunction.AppendLine("//*               False: Failed to create .NET object");
            sbDefinitionFunction.AppendLine("//*  Loads .NET assembly and creates instance of .NET class.");
            if (_viewModel.TargetNetType == TargetNetType.Framework)
                sbDefinitionFunction.AppendLine("//*  Uses .NET Framework when loading .NET assembly.");
            else
                sbDefinitionFunction.AppendLine("//*  Uses .NET Core when loading .NET assembly.");
            sbDefinitionFunction.AppendLine("//*  Signals error If an error occurs.");
            sbDefinitionFunction.AppendLine("//*  Resets any prior error when load + create succeeds.");
            sbDefinitionFunction.AppendLine("//*--------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine();
            // The reset comes first here too, so a successful call clears an error left by an
            // earlier failed wrapper call.
            sbDefinitionFunction.AppendLine("This.of_ResetError( )");
            sbDefinitionFunction.AppendLine("If This.ib_objectCreated Then Return True // Already created => DONE");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("Long ll_status ");
            sbDefinitionFunction.AppendLine("String ls_action");
            sbDefinitionFunction.AppendLine();
            if (_viewModel.TargetNetType == TargetNetType.Framework)
                sbDefinitionFunction.AppendLine("/* Load assembly using .NET Framework */");
            else
                sbDefinitionFunction.AppendLine("/* Load assembly using .NET Core */");
            sbDefinitionFunction.AppendLine("ls_action = 'Load ' + This.is_AssemblyPath");
            sbDefinitionFunction.AppendLine("DotNetAssembly lnv_assembly");
            sbDefinitionFunction.AppendLine("lnv_assembly = Create DotNetAssembly");
            if (DotNetSettings.TargetNetType == TargetNetType.Framework)
                sbDefinitionFunction.AppendLine("ll_status = lnv_assembly.LoadWithDotNetFramework(This.is_AssemblyPath)");
            else
                sbDefinitionFunction.AppendLine("ll_status = lnv_assembly.LoadWithDotNetCore(This.is_AssemblyPath)");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("/* Abort when load fails */");
            sbDefinitionFunction.AppendLine("If ll_status <> 1 Then");
            sbDefinitionFunction.AppendLine("\tThis.of_SetAssemblyError(This.LOAD_FAILURE, ls_action, ll_status, lnv_assembly.ErrorText)");
            // Signalling comes after of_SetAssemblyError so that the handler can read the new
            // error type and text.
            sbDefinitionFunction.AppendLine("\tThis.of_SignalError( )");
            sbDefinitionFunction.AppendLine("\tReturn False // Load failed => ABORT");
            sbDefinitionFunction.AppendLine("End If");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("/*   Create .NET object */");
            sbDefinitionFunction.AppendLine("ls_action = 'Create ' + This.is_ClassName");
            sbDefinitionFunction.AppendLine("ll_status = lnv_assembly.CreateInstance(is_ClassName, This)");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("/* Abort when create fails */");
            sbDefinitionFunction.AppendLine("If ll_status <> 1 Then");
            sbDefinitionFunction.AppendLine("\tThis.of_SetAssemblyError(This.CREATE_FAILURE, ls_action, ll_status, lnv_assembly.ErrorText)");
            sbDefinitionFunction.AppendLine("\tThis.of_SignalError( )");
            sbDefinitionFunction.AppendLine("\tReturn False // Load failed => ABORT");
            sbDefinitionFunction.AppendLine("End If");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("This.ib_objectCreated = True");
            sbDefinitionFunction.AppendLine("Return True");
            sbDefinitionFunction.AppendLine("end function");

            _generatorDefinitionFunctions.Add(sbDefinitionFunction.ToString());
        }

        /// <summary>
        /// Registers the object and event name that of_SignalError triggers; no check is made at
        /// registration time.
        /// </summary>
        private void SetTrycatSeterrorhandler()
        {
            var declareFunction = "public subroutine of_seterrorhandler (powerobject apo_newhandler, string as_newevent)";
            _generatorDeclareFunctions.Add(declareFunction);

            var sbDefinitionFunction = new StringBuilder();

            sbDefinitionFunction.AppendLine(declareFunction + ";");
            sbDefinitionFunction.AppendLine("//*-----------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine("//*    of_seterrorhandler:  ");
            sbDefinitionFunction.AppendLine("//*                       Register new error handler (incl. event)");
            sbDefinitionFunction.AppendLine("//*-----------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("This.ipo_errorHandler = apo_newHandler");
            // The event name is trimmed, so " ue_fail " is stored as "ue_fail", which keeps stray
            // spaces out of TriggerEvent.
            sbDefinitionFunction.AppendLine("This.is_errorEvent = Trim(as_newEvent)");
            sbDefinitionFunction.AppendLine("end subroutine");

            _generatorDefinitionFunctions.Add(sbDefinitionFunction.ToString());
        }

        /// <summary>
        /// Sends an error to the registered handler and falls back to the object's own ue_Error
        /// event.
        /// </summary>
        private void SetTrycatSignalerror()
        {
            var declareFunction = "public subroutine of_signalerror ()";
            _generatorDeclareFunctions.Add(declareFunction);

            var sbDefinitionFunction = new StringBuilder();

            sbDefinitionFunction.AppendLine(declareFunction + ";");
            sbDefinitionFunction.AppendLine("//*-----------------------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine("//* PRIVATE of_SignalError");
            sbDefinitionFunction.AppendLine("//* Triggers error event on previously defined error handler.");
            sbDefinitionFunction.AppendLine("//* Calls object's own UE_ERROR when handler or its event is undefined.");
            sbDefinitionFunction.AppendLine("//*");
            sbDefinitionFunction.AppendLine("//* Handler is \"DEFINED\" when");
            sbDefinitionFunction.AppendLine("//* \t1) <ErrorEvent> is non-empty");
            sbDefinitionFunction.AppendLine("//*\t2) <ErrorHandler> refers to valid object");
            sbDefinitionFunction.AppendLine("//*\t3) <ErrorEvent> is actual event on <ErrorHandler>");
            sbDefinitionFunction.AppendLine("//*-----------------------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("Boolean lb_handlerDefined");
            // The handler counts as defined only if the event name is non-empty and the handler is
            // not null and IsValid; otherwise lb_handlerDefined keeps its default of False.
            sbDefinitionFunction.AppendLine("If This.is_errorEvent > '' Then");
            sbDefinitionFunction.AppendLine("\tIf Not IsNull(This.ipo_errorHandler) Then");
            // IsValid guards against a handler object that has already been destroyed.
            sbDefinitionFunction.AppendLine("\t\tlb_handlerDefined = IsValid(This.ipo_errorHandler)");
            sbDefinitionFunction.AppendLine("\tEnd If");
            sbDefinitionFunction.AppendLine("End If");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("If lb_handlerDefined Then");
            sbDefinitionFunction.AppendLine("\t/* Try to call defined handler*/");
            sbDefinitionFunction.AppendLine("\tLong ll_status");
            // TriggerEvent is given the event name at run time, so the handler may be any
            // PowerObject that has an event with that name.
            sbDefinitionFunction.AppendLine("\tll_status = This.ipo_errorHandler.TriggerEvent(This.is_errorEvent)");
            // Only a status of 1 returns early; any other status falls through to ue_Error, so
            // every error reaches at least one receiver.
            sbDefinitionFunction.AppendLine("\tIf ll_status = 1 Then Return");
            sbDefinitionFunction.AppendLine("End If");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("/* Handler undefined or call failed (event undefined) => Signal object itself*/");
            // Also reached when no handler was registered at all.
            sbDefinitionFunction.AppendLine("This.event ue_Error( )");
            sbDefinitionFunction.AppendLine("end subroutine");

            _generatorDefinitionFunctions.Add(sbDefinitionFunction.ToString());
        }

        /// <summary>
        /// Records a failed .NET call as CALL_FAILURE; the wrapper Catch blocks call it with the
        /// member name and the runtime error's text.
        /// </summary>
        private void SetTrycatSetdotneterror()
        {
            // Declared private; only the generated wrappers in this object call it.
            var declareFunction = "private subroutine of_setdotneterror (string as_failedfunction, string as_errortext)";
            _generatorDeclareFunctions.Add(declareFunction);

            var sbDefinitionFunction = new StringBuilder();

            sbDefinitionFunction.AppendLine(declareFunction + ";");
            sbDefinitionFunction.AppendLine("//*----------------------------------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine("//* PRIVATE of_setDotNETError");
            sbDefinitionFunction.AppendLine("//* Sets error description for specified error condition exposed by call to .NET  ");
            sbDefinitionFunction.AppendLine("//*");
            sbDefinitionFunction.AppendLine("//* Error description layout");
            sbDefinitionFunction.AppendLine("//*\t\t\t| Call <failedFunction> failed.<EOL>");
            sbDefinitionFunction.AppendLine("//*\t\t\t| Error Text: <errorText> (*)");
            sbDefinitionFunction.AppendLine("//* (*): Line skipped when <ErrorText> is empty");
            sbDefinitionFunction.AppendLine("//*----------------------------------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("/* Format description*/");
            sbDefinitionFunction.AppendLine("String ls_error");
            // e.g. failed member "Add" with text "Overflow" gives "Call Add failed.~r~nError Text:
            // Overflow".
            sbDefinitionFunction.AppendLine("ls_error = \"Call \" + as_failedFunction + \" failed.\"");
            sbDefinitionFunction.AppendLine("If Len(Trim(as_errorText)) > 0 Then");
            sbDefinitionFunction.AppendLine("\tls_error += \"~r~nError Text: \" + as_errorText");
            sbDefinitionFunction.AppendLine("End If");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendLine("/* Retain state in instance variables*/");
            // A .NET call failure has no numeric status, so the error number is set to 0.
            sbDefinitionFunction.AppendLine("This.il_ErrorType = This.CALL_FAILURE");
            sbDefinitionFunction.AppendLine("This.is_ErrorText = ls_error");
            sbDefinitionFunction.AppendLine("This.il_ErrorNumber = 0");
            sbDefinitionFunction.AppendLine("end subroutine");

            _generatorDefinitionFunctions.Add(sbDefinitionFunction.ToString());
        }

        /// <summary>
        /// Declares ue_error in the type block and adds an empty body for it to the events section;
        /// both lists need the entry, or the prototype and body would not match.
        /// </summary>
        private void SetErrorEvent()
        {
            // This string goes into the type block through _generatorDeclareEvent; the body below
            // uses it again with ";".
            var declareFunction = "event ue_error ( )";
            _generatorDeclareEvent.Add(declareFunction);

            var sbDefinitionFunction = new StringBuilder();

            // The body holds only a comment, so an error that reaches ue_Error is ignored unless
            // the event is given script.
            sbDefinitionFunction.AppendLine(declareFunction + ";");
            sbDefinitionFunction.AppendLine("/*-----------------------------------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine("/*  Handler undefined or call failed (event undefined) => Signal object itself */");
            sbDefinitionFunction.AppendLine("/*-----------------------------------------------------------------------------------------*/");
            sbDefinitionFunction.AppendLine("end event");
            _generatorDefinitionEvent.Add(sbDefinitionFunction.ToString());
        }

        /// <summary>
        /// Appends a comment block describing the .NET member: its kind, its name, each argument
        /// and the return type, each with its first letter upper-cased.
        /// </summary>
        private void SetExplanFuncion(PBFunctionModel functionModel, StringBuilder sbDefinitionFunction)
        {
            // The same kind text is used in the wrapper comments and, in try/catch mode, in the
            // local variable name ls_<kind>.
            var functionProperty = functionModel.GetPropertyByFunction();
            sbDefinitionFunction.AppendLine("//*-----------------------------------------------------------------*/");
            sbDefinitionFunction.AppendFormat("//*  .NET {0} : {1}", functionProperty, functionModel.Name).AppendLine();
            // With no arguments, the "Argument:" heading is left out entirely.
            if (functionModel.ArumentModels.Count > 0)
            {
                sbDefinitionFunction.AppendLine("//*   Argument:");
                foreach (var arumentModel in functionModel.ArumentModels)
                {
                    var argumentExplain = arumentModel.GetArumentNameType(_viewModel.IsArgumentPrefix);
                    // Upper-cases the first character only, e.g. "long al_count" becomes "Long
                    // al_count"; an empty string would make Substring(0, 1) throw.
                    argumentExplain = argumentExplain.Substring(0, 1).ToUpper() + argumentExplain.Substring(1);
                    sbDefinitionFunction.AppendFormat("//*              {0}", argumentExplain).AppendLine();
                }
            }
            // The return text must also be non-empty, for the same Substring reason; it is
            // required even for void members.
            var returnExplain = functionModel.ReturnModel.GetReturnTypeName();
            returnExplain = returnExplain.Substring(0, 1).ToUpper() + returnExplain.Substring(1);
            sbDefinitionFunction.AppendFormat("//*   Return : {0}", returnExplain).AppendLine();
            sbDefinitionFunction.AppendLine("//*-----------------------------------------------------------------*/");
        }

        /// <summary>
        /// Simple-mode wrapper: the body is just the call, with Return added for non-void members
        /// and no creation check.
        /// </summary>
        private void SetSimpleFunction(PBFunctionModel functionModel)
        {
            // The prototype and the definition header come from the same string, so their
            // signatures match.
            var declareFunction = functionModel.GetFunction(_viewModel);
            _generatorDeclareFunctions.Add(declareFunction);

            var sbDefinitionFunction = new StringBuilder();

            sbDefinitionFunction.AppendLine(declareFunction + ";");
            SetExplanFuncion(functionModel, sbDefinitionFunction);
            // The argument-prefix setting is passed here as well as to SetExplanFuncion, so the
            // call's argument names match those in the comment.
            var callFunction = functionModel.GetCalls(_viewModel.IsArgumentPrefix);
            // The closing keyword follows IsVoid: function for values and subroutine for void,
            // matching the prototype produced by GetFunction.
            if (!functionModel.ReturnModel.IsVoid)
            {
                sbDefinitionFunction.AppendFormat("Return {0}", callFunction).AppendLine();
                sbDefinitionFunction.AppendLine("end function");
            }
            else
            {
                sbDefinitionFunction.AppendFormat("{0}", callFunction).AppendLine();
                sbDefinitionFunction.AppendLine("end subroutine");
            }

            _generatorDefinitionFunctions.Add(sbDefinitionFunction.ToString());
        }

        /// <summary>
        /// Include-mode wrapper: it declares a typed result local, makes sure the .NET object
        /// exists, then calls it and returns the result.
        /// </summary>
        private void SetIncludeFunction(PBFunctionModel functionModel)
        {
            var declareFunction = functionModel.GetFunction(_viewModel);
            _generatorDeclareFunctions.Add(declareFunction);
            var sbDefinitionFunction = new StringBuilder();
            sbDefinitionFunction.AppendLine(declareFunction + ";");
            SetExplanFuncion(functionModel, sbDefinitionFunction);
            // Left empty for void members, so the shared "Return {0}" line below becomes a bare
            // Return.
            var resultName = "";
            var returnType = "";
            var functionProperty = functionModel.GetPropertyByFunction();
            if (!functionModel.ReturnModel.IsVoid)
            {
                // The local is "l" + the return model's prefix + "result"; e.g. prefix "s" gives
                // "lsresult".
                resultName = "l" + functionModel.ReturnModel.Prefix + "result";
                returnType = functionModel.ReturnModel.GetReturnType();
                // Capitalises the type for the declaration, e.g. "long" becomes "Long".
                returnType = returnType.Substring(0, 1).ToUpper() + returnType.Substring(1);

                sbDefinitionFunction.AppendFormat("/* Store the Return value from dotnet {0} */", functionProperty).AppendLine();
                sbDefinitionFunction.AppendLine(returnType + " " + resultName);
                sbDefinitionFunction.AppendLine();
            }
            //createondemand
            sbDefinitionFunction.AppendLine("/* Create .NET object */");
            // If creation fails, the wrapper returns before the call; the error is already stored
            // by of_createOnDemand.
            sbDefinitionFunction.AppendLine("If Not This.of_createOnDemand( ) Then");
            // Non-void wrappers return null on failure, so callers can tell a failure apart from a
            // normal value.
            if (!functionModel.ReturnModel.IsVoid)
                sbDefinitionFunction.AppendFormat("\tSetNull({0})", resultName).AppendLine();
            // Emitted for every member: "Return lsresult" for values, or "Return " with nothing
            // after it in a subroutine.
            sbDefinitionFunction.AppendFormat("\tReturn {0}", resultName).AppendLine();
            sbDefinitionFunction.AppendLine("End If");
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendFormat("/* Trigger the dotnet {0} */", functionProperty).AppendLine();
            // Generated only after the guard, so the .NET member is called only when
            // of_createOnDemand has returned True.
            var callFunction = functionModel.GetCalls(_viewModel.IsArgumentPrefix);

            if (functionModel.ReturnModel.IsVoid)
            {
                sbDefinitionFunction.AppendFormat("{0}", callFunction).AppendLine();
                sbDefinitionFunction.AppendLine("end subroutine");
            }
            else
            {
                // Stores the call result in the local first, then returns it.
                sbDefinitionFunction.AppendFormat("{0} = {1}", resultName, callFunction).AppendLine();
                sbDefinitionFunction.AppendFormat("Return {0}", resultName).AppendLine();
                sbDefinitionFunction.AppendLine("end function");
            }

            _generatorDefinitionFunctions.Add(sbDefinitionFunction.ToString());
        }

        /// <summary>
        /// Try/catch wrapper: the guard and the call run inside Try, and a runtimeerror is recorded
        /// with of_SetDotNETError and signalled unless ib_CrashOnException is set.
        /// </summary>
        private void SetTrycatchFunction(PBFunctionModel functionModel)
        {
            var declareFunction = functionModel.GetFunction(_viewModel);
            _generatorDeclareFunctions.Add(declareFunction);
            var sbDefinitionFunction = new StringBuilder();
            sbDefinitionFunction.AppendLine(declareFunction + ";");
            SetExplanFuncion(functionModel, sbDefinitionFunction);
            var returnName = "";
            var returnType = "";

            // Also names the local that holds the member name, e.g. a kind "method" gives
            // ls_method.
            var functionProperty = functionModel.GetPropertyByFunction();
            sbDefinitionFunction.AppendFormat("/* .NET  {0} name */", functionProperty).AppendLine();
            // The member name is kept in a local so the Catch block can pass it to
            // of_SetDotNETError without calling the .NET object again.
            sbDefinitionFunction.AppendFormat("String ls_{0}", functionProperty).AppendLine();
            if (!functionModel.ReturnModel.IsVoid)
            {
                // Same naming rule as the include wrapper: "l" + prefix + "result".
                returnName = "l" + functionModel.ReturnModel.Prefix + "result";
                returnType = functionModel.ReturnModel.GetReturnType();
                returnType = returnType.Substring(0, 1).ToUpper() + returnType.Substring(1);
                sbDefinitionFunction.AppendLine(returnType + " " + returnName);
            }
            sbDefinitionFunction.AppendLine();
            sbDefinitionFunction.AppendFormat("/* Set the dotnet {0} name */", functionProperty).AppendLine();
            // The name is written as a quoted literal, e.g. ls_method = "Add".
            sbDefinitionFunction.AppendFormat("ls_{0} = \"{1}\"", functionProperty, functionModel.Name).AppendLine();
            sbDefinitionFunction.AppendLine();
            // The creation guard sits inside Try, so an exception raised during creation is also
            // caught below.
            sbDefinitionFunction.AppendLine("Try");
            //create function
            sbDefinitionFunction.AppendLine("\t/* Create .NET object */");
            // A creation failure has already been recorded and signalled by of_createOnDemand, so
            // this branch only returns.
            sbDefinitionFunction.AppendLine("\tIf Not This.of_createOnDemand( ) Then");
            if (!functionModel.ReturnModel.IsVoid)
                sbDefinitionFunction.AppendFormat("\t\tSetNull({0})", returnName).AppendLine();
            // For void members this is a bare Return, which leaves the subroutine.
            sbDefinitionFunction.AppendFormat("\t\tReturn {0}", returnName).AppendLine();
            sbDefinitionFunction.AppendLine("\tEnd If");
            sbDefinitionFunction.AppendLine();

            sbDefinitionFunction.AppendFormat("\t/* Trigger the dotnet {0} */", functionProperty).AppendLine();
            // Indented one tab so that it sits inside the Try block.
            var callFunction = functionModel.GetCalls(_viewModel.IsArgumentPrefix);

            if (functionModel.ReturnModel.IsVoid)
            {
                sbDefinitionFunction.AppendFormat("\t{0}", callFunction).AppendLine();
            }
            else
            {
                // The value is returned from inside Try, so the Catch path runs only when the call
                // throws.
                sbDefinitionFunction.AppendFormat("\t{0} = {1}", returnName, callFunction).AppendLine();
                sbDefinitionFunction.AppendFormat("\tReturn {0}", returnName).AppendLine();
            }

            // Catches runtimeerror, which covers errors raised by calls to the .NET object.
            sbDefinitionFunction.AppendLine("Catch(runtimeerror re_error)");
            sbDefinitionFunction.AppendLine();
            // With the flag set, the error is passed on to the caller and nothing is recorded or
            // signalled.
            sbDefinitionFunction.AppendLine("\tIf This.ib_CrashOnException Then Throw re_error");
            sbDefinitionFunction.AppendLine();
            //error catched
            sbDefinitionFunction.AppendLine("\t/*   Handle .NET error */");
            // The error text comes from re_error.text; the error number is fixed at 0 by
            // of_SetDotNETError.
            sbDefinitionFunction.AppendFormat("\tThis.of_SetDotNETError(ls_{0}, re_error.text)", functionProperty).AppendLine();
            sbDefinitionFunction.AppendLine("\tThis.of_SignalError( )");
            sbDefinitionFunction.AppendLine();
            // Void wrappers simply fall out of the Catch block; only value wrappers need an
            // explicit null result.
            if (!functionModel.ReturnModel.IsVoid)
            {
                sbDefinitionFunction.AppendLine("\t/*  Indicate error occurred */");
                sbDefinitionFunction.AppendFormat("\tSetNull({0})", returnName).AppendLine();
                sbDefinitionFunction.AppendFormat("\tReturn {0}", returnName).AppendLine();
            }
            // The end keyword is chosen after End Try so that it matches the prototype's function
            // or subroutine.
            sbDefinitionFunction.AppendLine("End Try");
            // Void members give subroutines and the rest give functions, matching what GetFunction
            // declared.
            if (functionModel.ReturnModel.IsVoid)
                sbDefinitionFunction.AppendLine("end subroutine");
            else
                sbDefinitionFunction.AppendLine("end function");

            _generatorDefinitionFunctions.Add(sbDefinitionFunction.ToString());
        }

        /// <summary>
        /// Builds the create/destroy handlers, which call the ancestor's handler and fire the
        /// constructor and destructor events.
        /// </summary>
        private void SetTail()
        {
            var generatorTailBuilder = new StringBuilder();
            // On create, super::create runs before the constructor event, so the ancestor is set
            // up before any constructor script runs.
            generatorTailBuilder.AppendFormat("on {0}.create", _objectName).AppendLine();
            generatorTailBuilder.AppendFormat("call super::create").AppendLine();
            generatorTailBuilder.AppendFormat("triggerevent( this, \"constructor\" )").AppendLine();
            generatorTailBuilder.AppendFormat("end on").AppendLine();
            generatorTailBuilder.AppendLine();
            // On destroy the order is reversed: the destructor event fires first, then
            // super::destroy.
            generatorTailBuilder.AppendFormat("on {0}.destroy", _objectName).AppendLine();
            generatorTailBuilder.AppendFormat("triggerevent( this, \"destructor\" )").AppendLine();
            generatorTailBuilder.AppendFormat("call super::destroy").AppendLine();
            generatorTailBuilder.AppendFormat("end on").AppendLine();
            _generatorTail = generatorTailBuilder.ToString();
        }
    }

}
