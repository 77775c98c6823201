# Stand-in for the Python desktop app that KinApp starts: reports what it got, then ends with 0.
import os
import sys

print(sys.argv[1:])
print(os.getcwd())
for name in ("PYTHONUTF8", "PYTHONDONTWRITEBYTECODE", "BUILD_TYPE", "PYTHONPATH", "PYTHONHOME"):
    print(name, os.environ.get(name))
