/*
 * Derives a location identifier from a serial key by decrypting it with the dashes removed and
 * caching the result. Reading IsValid runs the decryption and reports whether it finished without
 * throwing. LocationID returns the cached text, so read IsValid first after each Key change.
 */
using System.Management;
using System;
using System.Security.Cryptography;

namespace SKGL
{
  public class ValidateLocation : BaseConfiguration
  { 
    private SerialKeyConfiguration skc = new SerialKeyConfiguration();
    private methods _a = new methods();
    private string _res = "";
    
    public ValidateLocation(){}
    
    public ValidateLocation(SerialKeyConfiguration _serialKeyConfiguration)
    {
      skc = _serialKeyConfiguration;
    }

    public string Key
    {
      get
      {
        return _key;
      }
      set
      {
        // Clearing the cache makes the next IsValid read decrypt the new key.
        _res = "";
        _key = value;
      }
    }

    private void decodeKeyToString()
    {
      if (string.IsNullOrEmpty(_res) || _res == null)
      {
        string a = "";

        Key = Key.Replace("-", "");
        a = Key;
        a = Key;
        _res = _a._decrypt(a, "");
      }
    }
 
      private bool _IsValid()
    {
      try
      {        
        decodeKeyToString();
        return true;
      }
      catch (Exception ex)
      {
       return false;
      }
    }
    
    public bool IsValid
    {
      get
      {
        return _IsValid();
      }
    }
    
    public string LocationID
    {
      get
      {
        return _locationID();
      }
    }

    private string _locationID()
    {
      return _res;
    }
  }
}
