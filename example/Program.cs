// Usage: dotnet run --project example -- NAME VALUE KEY
using System;
using Api;

// The three command-line arguments are used in order: setting name, value, then key.
var setting = new Setting { Name = args[0] };
Console.WriteLine(setting.GetSettingType());
Console.WriteLine(setting.GetSettingTypeDetails());

// Validate skips unconfigured settings, so the flag is set before the value is checked.
setting.IsConfigured = true;
setting.Value = args[1];
try
{
    setting.Validate();
    Console.WriteLine("valid");
}
catch (Exception e)
{
    Console.WriteLine(e.Message);
}

var server = new Server { Key = args[2] };
var message = new SignedMessage(args[1]);
// Sign comes first, because an unsigned message fails verification.
Console.WriteLine(message.Sign(server));
Console.WriteLine(message.IsSignatureValid(server));
