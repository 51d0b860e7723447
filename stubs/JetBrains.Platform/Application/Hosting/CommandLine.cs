// Stand-in for the platform's command line: "/key=value" and "/switch" (or with "-"), and bare parameters such as paths.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Util;

namespace JetBrains.Util
{
  public class CommandLineParameter
  {
    public CommandLineParameter([CanBeNull] string key, [CanBeNull] string value)
    {
      Key = key;
      Value = value;
    }

    /// <summary>Null for a bare parameter.</summary>
    [CanBeNull] public string Key { get; }

    [CanBeNull] public string Value { get; }

    public bool IsKeyed => Key != null;

    /// <summary>
    /// "/name" or "/name=value" (also with "-") is a key, unless the name holds a path separator: "/tmp/a.dll" stays a bare path.
    /// </summary>
    [NotNull]
    public static CommandLineParameter Parse([NotNull] string argument)
    {
      if (argument.Length > 1 && (argument[0] == '/' || argument[0] == '-'))
      {
        var body = argument.Substring(1);
        var equals = body.IndexOf('=');
        var name = equals < 0 ? body : body.Substring(0, equals);
        if (name.Length > 0 && name.IndexOfAny(new[] { '/', '\\' }) < 0)
          return new CommandLineParameter(name, equals < 0 ? null : body.Substring(equals + 1));
      }
      return new CommandLineParameter(null, argument);
    }

    public override string ToString() => IsKeyed ? "/" + Key + (Value == null ? "" : "=" + Value) : Value;
  }

  public interface ICommandLine
  {
    bool IsKeyDefined([NotNull] string key, bool caseSensitive = false);

    [CanBeNull] string TryGetKeyValue([NotNull] string key, bool caseSensitive = false);

    [NotNull] IList<string> NonKeyedParameters { get; }

    /// <summary>The keys given, without their slashes and values.</summary>
    [NotNull] IList<string> Keys { get; }

    [NotNull] FileSystemPath StartupDirectory { get; }

    [NotNull] IListEvents<CommandLineParameter> Parameters { get; }
  }
}

namespace JetBrains.Application.Hosting
{
  public interface IProductCommandLine : ICommandLine
  {
    /// <summary>Parameters handed on later, for example by a second instance of the program.</summary>
    void AddParameters([NotNull] IEnumerable<string> arguments, [CanBeNull] FileSystemPath startupDirectory = null);
  }

  public class ProductCommandLine : IProductCommandLine
  {
    private readonly ListEvents<CommandLineParameter> myParameters = new ListEvents<CommandLineParameter>();

    public ProductCommandLine([NotNull] IEnumerable<string> arguments, [NotNull] FileSystemPath startupDirectory)
    {
      StartupDirectory = startupDirectory;
      foreach (var argument in arguments)
        myParameters.Add(CommandLineParameter.Parse(argument));
    }

    private static ProductCommandLine ourProcessCommandLine;

    /// <summary>The command line of this process, the program's own path its first parameter; one per process, so that later parameters reach the host's.</summary>
    [NotNull]
    public static ProductCommandLine FromProcess()
      => ourProcessCommandLine ?? (ourProcessCommandLine = new ProductCommandLine(System.Environment.GetCommandLineArgs(), FileSystemPath.Parse(System.Environment.CurrentDirectory)));

    public FileSystemPath StartupDirectory { get; private set; }

    public IListEvents<CommandLineParameter> Parameters => myParameters;

    public IList<string> NonKeyedParameters => myParameters.Where(p => !p.IsKeyed).Select(p => p.Value).ToList();

    public IList<string> Keys => myParameters.Where(p => p.IsKeyed).Select(p => p.Key).ToList();

    private CommandLineParameter Find(string key, bool caseSensitive)
      => myParameters.LastOrDefault(p => p.IsKeyed && string.Equals(p.Key, key, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase));

    public bool IsKeyDefined(string key, bool caseSensitive = false) => Find(key, caseSensitive) != null;

    public string TryGetKeyValue(string key, bool caseSensitive = false) => Find(key, caseSensitive)?.Value;

    public void AddParameters(IEnumerable<string> arguments, FileSystemPath startupDirectory = null)
    {
      foreach (var argument in arguments)
      {
        var parameter = CommandLineParameter.Parse(argument);
        // A relative path of another instance means its own folder.
        if (!parameter.IsKeyed && startupDirectory != null && !FileSystemPath.TryParse(parameter.Value).IsAbsolute && !FileSystemPath.TryParse(parameter.Value).IsEmpty)
          parameter = new CommandLineParameter(null, startupDirectory.Combine(parameter.Value).FullPath);
        myParameters.Add(parameter);
      }
    }

    public override string ToString() => string.Join(" ", myParameters);
  }
}
