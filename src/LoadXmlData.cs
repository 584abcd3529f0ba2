/*
 * Declares a Unity component class with no members or behaviour.
 */
using System.Security.Cryptography;
using UnityEngine;
using System.Xml.XPath;
public class LoadXmlData : MonoBehaviour
{

}
